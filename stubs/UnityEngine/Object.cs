// Stand-in for UnityEngine.Object (the engine is not in the source): a name, Instantiate (a deep
// clone of a GameObject hierarchy with its components, whose Awake is called), Destroy (now or after
// a delay), and a destroyed object that compares equal to null, as in the engine.
namespace UnityEngine {
	public class Object {
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = source.CloneHierarchy(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.roots.Add(clone);
			Engine.AwakeHierarchy(clone);
			return clone;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			if (obj == null) return;
			if (t > 0) Engine.DestroyLater(obj, t);
			else obj.DestroyNow();
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}
	}
}
