// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the owner object, its transform,
// the Unity 3 shortcuts (audio, animation, renderer, collider), enabled, coroutines, print.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		private static int count;
		internal int id = ++count;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		// The engine's per-step work of a built-in component (animations, sounds, sprites).
		internal virtual void Tick(float deltaTime, float realDeltaTime) {
		}

		internal virtual Component Clone() {
			Component c = (Component)MemberwiseClone();
			c.id = ++count;
			c.awoken = false;
			c.started = false;
			return c;
		}

		/// <summary>
		/// The component leaves its object's list at once, whereas Unity's Object.Destroy waits
		/// until the end of the current frame.
		/// </summary>
		internal override void DestroyNow() {
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
