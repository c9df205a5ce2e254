// Stand-in for the engine's physics as the game uses it: trigger colliders as axis-aligned boxes
// (centre and size, 1x1x1 by default) at their transform; the frame loop checks their overlaps.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return new Vector3(1, 1, 1); } }

		internal bool Overlaps(Collider other) {
			Vector3 d = (transform.position + Center) - (other.transform.position + other.Center);
			Vector3 a = Vector3.Scale(Size, transform.lossyScale);
			Vector3 b = Vector3.Scale(other.Size, other.transform.lossyScale);
			return Math.Abs(d.x) * 2 < Math.Abs(a.x) + Math.Abs(b.x)
				&& Math.Abs(d.y) * 2 < Math.Abs(a.y) + Math.Abs(b.y)
				&& Math.Abs(d.z) * 2 < Math.Abs(a.z) + Math.Abs(b.z);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}
}
