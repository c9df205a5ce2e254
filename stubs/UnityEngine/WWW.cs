// Stand-in for UnityEngine.WWW and AssetBundle: a WWW reads a file:// URL; its assetBundle is the
// stand-in bundle format, a text file with one "name Type" a line (Texture2D or AudioClip), whose
// Load(name) gives a blank object of that type and name (null for a name not listed).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class WWW {
		private readonly string path;
		private AssetBundle bundle;

		public WWW(string url) {
			path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
		}

		public bool isDone { get { return true; } }

		public AssetBundle assetBundle {
			get {
				if (bundle == null && File.Exists(path)) bundle = new AssetBundle(File.ReadAllLines(path));
				return bundle;
			}
		}
	}

	public class AssetBundle : Object {
		private readonly List<Object> assets = new List<Object>();

		internal AssetBundle(string[] lines) {
			foreach (string line in lines) {
				string[] parts = line.Split(' ');
				if (parts.Length < 2) continue;
				if (parts[1] == "Texture2D") assets.Add(new Texture2D(parts[0]));
				else if (parts[1] == "AudioClip") assets.Add(new AudioClip(parts[0]));
			}
		}

		public Object mainAsset { get { return assets.Count > 0 ? assets[0] : null; } }

		public Object Load(string name) {
			return assets.Find(a => a.name == name);
		}

		public void Unload(bool unloadAllLoadedObjects) {
		}
	}
}
