// Stand-in for UnityEngine.GameObject: Find by name or by path (only active objects), tags,
// active and SetActiveRecursively, components by type or by type name, messages (not to an
// inactive object).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		private bool isActive = true;
		/// <summary>
		/// Any string can be set here, whereas Unity throws when the tag is not defined in its tag
		/// manager.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) {
		}

		private GameObject(string name, bool inScene) {
			this.name = name;
			Attach(new Transform());
			if (inScene) Engine.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
		public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }

		public bool active {
			get { return isActive && !destroyed; }
			set { isActive = value; }
		}

		public void SetActiveRecursively(bool state) {
			isActive = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component[] GetComponents(Type type) {
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) {
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return c;
			}
			return null;
		}

		public Component AddComponent(Type componentType) {
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		private Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value) {
			if (!active) return;
			foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
		}

		public void BroadcastMessage(string methodName) {
			SendMessage(methodName, null);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName);
		}

		internal GameObject CloneHierarchy(Transform parent) {
			GameObject clone = new GameObject(name, false);
			clone.tag = tag;
			clone.isActive = isActive;
			Transform t = clone.transform;
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			t.parentTransform = parent;
			if (parent != null) parent.children.Add(t);
			for (int i = 1; i < components.Count; i++) clone.Attach(components[i].Clone());
			foreach (Transform child in transform.children) child.gameObject.CloneHierarchy(t);
			return clone;
		}

		internal override void DestroyNow() {
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			Transform parent = transform.parentTransform;
			if (parent != null) parent.children.Remove(transform);
			else Engine.roots.Remove(this);
		}

		public static GameObject Find(string name) {
			if (name.IndexOf('/') == -1) {
				foreach (GameObject go in Engine.Objects()) if (go.active && go.name == name) return go;
				return null;
			}
			string[] parts = name.TrimStart('/').Split('/');
			string rest = string.Join("/", parts, 1, parts.Length - 1);
			foreach (GameObject go in name.StartsWith("/") ? Engine.roots.ToArray() : Engine.Objects().ToArray()) {
				if (go.name != parts[0]) continue;
				Transform found = go.transform.Find(rest);
				if (found != null && found.gameObject.active) return found.gameObject;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives null here, and an empty array below, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			GameObject[] tagged = FindGameObjectsWithTag(tag);
			return tagged.Length > 0 ? tagged[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Objects().FindAll(go => go.active && go.tag == tag).ToArray();
		}
	}
}
