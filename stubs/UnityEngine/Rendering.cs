// Stand-in for the engine's rendering types as the scripts use them (there is no renderer here):
// Renderer and Material (a colour), SkinnedMeshRenderer, Mesh, BoneWeight, Camera (the main camera
// is the one tagged MainCamera; a screen pixel is a world unit), particle emitters (they count what
// they emit), Texture2D, LightmapData and LightmapSettings.
namespace UnityEngine {
	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		private Material instance;

		public Material material {
			get { return instance ?? (instance = new Material()); }
			set { instance = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public bool updateWhenOffscreen;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
	}

	public struct BoneWeight {
		public int boneIndex0;
		public int boneIndex1;
		public int boneIndex2;
		public int boneIndex3;
		public float weight0;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					if (go.camera != null) return go.camera;
				}
				return null;
			}
		}

		/// <summary>
		/// Unlike Unity, which projects through the camera's view, this stub only offsets by the
		/// camera's position and half the screen.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = position - transform.position;
			return new Vector3(p.x + Screen.width / 2, p.y + Screen.height / 2, p.z);
		}
	}

	public class ParticleEmitter : Component {
		public int emitted;

		public void Emit() {
			emitted++;
		}
	}

	public class EllipsoidParticleEmitter : ParticleEmitter {
	}

	public class Texture2D : Object {
		public Texture2D(string name) {
			this.name = name;
		}
	}

	public class LightmapData {
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings {
		public static LightmapData[] lightmaps = new LightmapData[0];
	}
}
