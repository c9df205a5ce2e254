// Stand-in for UnityEngine.PlayerPrefs: a plain key=value text file, prefs.txt, under
// Application.persistentDataPath, written on each Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		private static Dictionary<string, string> values;
		private static string loadedFrom;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		private static Dictionary<string, string> Values {
			get {
				if (values != null && loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				values = new Dictionary<string, string>();
				if (File.Exists(loadedFrom)) {
					foreach (string line in File.ReadAllLines(loadedFrom)) {
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n");
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static string GetString(string key) {
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key) {
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float GetFloat(string key) {
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetString(string key, string value) {
			Values[key] = value ?? "";
			// Rewrites the whole file on every Set, unlike Unity, which holds changes in memory
			// until PlayerPrefs.Save or the application quits.
			Write();
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll() {
			Values.Clear();
			Write();
		}

		private static void Write() {
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in values) text.Append(pair.Key).Append('=').Append(pair.Value.Replace("\n", "\\n")).Append('\n');
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, text.ToString());
		}
	}
}
