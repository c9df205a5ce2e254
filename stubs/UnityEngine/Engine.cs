// Stand-in for the engine's own part: the loaded scene (its root objects) and the frame loop that
// calls the scripts (Awake once, Start, FixedUpdate, the trigger check, Update, LateUpdate,
// coroutines), then advances animations and sounds. Also Time, Input, Screen, Application, Debug.
// A script's exception is logged and the loop goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> roots = new List<GameObject>();
		// Builds the scene of the given name; set by the host program.
		public static Action<string> levelLoader;

		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static bool stepping;
		private static string pendingLevel;

		public static List<GameObject> Objects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) AddHierarchy(root, all);
			return all;
		}

		private static void AddHierarchy(GameObject go, List<GameObject> all) {
			all.Add(go);
			foreach (Transform child in go.transform.children) AddHierarchy(child.gameObject, all);
		}

		private static List<Component> ActiveComponents() {
			List<Component> all = new List<Component>();
			foreach (GameObject go in Objects()) if (go.active) all.AddRange(go.components);
			return all;
		}

		private static bool Runs(Component c) {
			return !c.destroyed && c.gameObject.active && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		// Awake for the components of active objects that have not had it, then Start.
		public static void Wake() {
			foreach (Component c in ActiveComponents()) Awake(c);
			foreach (Component c in ActiveComponents()) {
				if (c.awoken && !c.started && Runs(c)) {
					c.started = true;
					Send(c, "Start", null);
				}
			}
		}

		private static void Awake(Component c) {
			if (c.awoken || c.destroyed || !c.gameObject.active) return;
			c.awoken = true;
			Send(c, "Awake", null);
		}

		internal static void AwakeHierarchy(GameObject go) {
			List<GameObject> all = new List<GameObject>();
			AddHierarchy(go, all);
			foreach (GameObject o in all) foreach (Component c in o.components.ToArray()) Awake(c);
		}

		public static void Step() {
			stepping = true;
			Wake();
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			if (Time.timeScale > 0) {
				Broadcast("FixedUpdate");
				CheckTriggers();
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			foreach (Coroutine co in coroutines.ToArray()) {
				IEnumerator routine = co.routine;
				if (co.owner == null || !co.owner.gameObject.active) coroutines.Remove(co);
				else if (!(routine.Current is WWW) || ((WWW)routine.Current).isDone) {
					if (!Advance(co)) coroutines.Remove(co);
				}
			}
			foreach (Component c in ActiveComponents()) if (!c.destroyed) c.Tick(Time.deltaTime, step);
			foreach (KeyValuePair<Object, float> due in destroyQueue.ToArray()) {
				if (Time.time >= due.Value) {
					destroyQueue.Remove(due);
					Object.Destroy(due.Key);
				}
			}
			stepping = false;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		public static void Run(float seconds) {
			int steps = (int)Math.Round(seconds / step);
			for (int i = 0; i < steps; i++) Step();
		}

		private static void Broadcast(string method) {
			foreach (Component c in ActiveComponents()) if (c.started && Runs(c)) Send(c, method, null);
		}

		// Each step, pairs of enabled colliders on active objects (of different root objects) that
		// start or stop overlapping get OnTriggerEnter / OnTriggerExit on their own objects.
		private static void CheckTriggers() {
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in ActiveComponents()) if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = 0; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.id < b.id && a.transform.root != b.transform.root && a.Overlaps(b)) now.Add(Tuple.Create(a, b));
				}
			}
			foreach (Tuple<Collider, Collider> pair in touching) {
				if (!now.Contains(pair) && Valid(pair.Item1) && Valid(pair.Item2)) {
					pair.Item1.gameObject.SendMessage("OnTriggerExit", pair.Item2);
					pair.Item2.gameObject.SendMessage("OnTriggerExit", pair.Item1);
				}
			}
			HashSet<Tuple<Collider, Collider>> before = touching;
			touching = now;
			foreach (Tuple<Collider, Collider> pair in now) {
				if (!before.Contains(pair) && Valid(pair.Item1) && Valid(pair.Item2)) {
					pair.Item1.gameObject.SendMessage("OnTriggerEnter", pair.Item2);
					if (Valid(pair.Item2) && Valid(pair.Item1)) pair.Item2.gameObject.SendMessage("OnTriggerEnter", pair.Item1);
				}
			}
		}

		private static bool Valid(Collider c) {
			return !c.destroyed && c.enabled && c.gameObject.active;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		private static bool Advance(Coroutine co) {
			try {
				return co.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
				return false;
			}
		}

		internal static void DestroyLater(Object obj, float delay) {
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		// Calls a script's message (with no argument, or one argument converted to its type).
		internal static void Send(Component c, string method, object value) {
			if (!(c is MonoBehaviour) || c.destroyed) return;
			MethodInfo m = FindMethod(c.GetType(), method, value == null ? 0 : 1) ?? FindMethod(c.GetType(), method, value == null ? 1 : 0);
			if (m == null) return;
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				Type type = m.GetParameters()[0].ParameterType;
				args = new object[] { value is string && type != typeof(string) ? Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture) : value };
			}
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		private static MethodInfo FindMethod(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == parameters) found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		public static void LoadLevel(string name) {
			if (stepping) {
				pendingLevel = name;
				return;
			}
			Clear();
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			if (levelLoader != null) levelLoader(name);
		}

		private static void Clear() {
			foreach (GameObject root in roots.ToArray()) root.DestroyNow();
			roots.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			touching.Clear();
		}

		// Unloads the scene and sets the clock, the input and the sound back to their start.
		public static void Reset() {
			Clear();
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.mouseButtonHeld = false;
			Input.keys.Clear();
			AudioListener.volume = 1;
		}

		public static void Quit() {
			foreach (Component c in ActiveComponents()) Send(c, "OnApplicationQuit", null);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input {
		// Mouse button 0 and the held keys, as the host feeds them.
		public static bool mouseButtonHeld;
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		public static readonly HashSet<string> keys = new HashSet<string>();

		public static bool GetMouseButton(int button) {
			return button == 0 && mouseButtonHeld;
		}

		public static bool GetKey(string name) {
			return keys.Contains(name);
		}
	}

	public static class Screen {
		public static readonly int width = 800;
		public static readonly int height = 480;
		public static int sleepTimeout;
	}

	public static class Application {
		// Where the save is kept: a setting the host gives.
		public static string persistentDataPath = "";
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Engine.LoadLevel(name);
		}
	}

	public static class Debug {
#if DEBUG
		public static readonly bool isDebugBuild = true;
#else
		public static readonly bool isDebugBuild = false;
#endif

		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Exception e = message as Exception;
			Console.WriteLine(e == null ? "Error: " + message : "Exception: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}
	}
}
