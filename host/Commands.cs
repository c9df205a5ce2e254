// The host's commands, one a line: the level's layout (add, prefab, set), the clock and the input
// (load, run, hold, release, key, send, click, drop, pref) and what they show (show).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Commands {
	/// <summary>
	/// Runs of spaces and tabs split words only once, and a blank line or one whose first word
	/// starts with '#' is skipped. Any exception is printed and the host reads on, so one bad line
	/// never ends the run. This includes an index error from a command given too few words. The
	/// inner exception is shown because a property read or write through reflection wraps the real
	/// error.
	/// </summary>
	public static void Run(string line) {
		string[] t = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (t.Length == 0 || t[0].StartsWith("#")) return;
		try {
			Execute(t);
		} catch (Exception e) {
			Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
		}
	}

	private static void Execute(string[] t) {
		// These are the words from the fourth on, joined by single spaces: for "set Player speed 1
		// 2 3" it is "1 2 3". Tabs and repeated spaces in the value are lost.
		string rest = string.Join(" ", t.Skip(3));
		switch (t[0]) {
		case "load": Load(t[1]); break;
		case "add": Add(t, false); break;
		case "prefab": Add(t, true); break;
		case "set": Set(Lookup(t[1]), t[2], rest); break;
		case "run": Engine.Run(Number(t[1])); break;
		case "hold": Input.mouseButtonHeld = true; break;
		case "release": Input.mouseButtonHeld = false; break;
		// The key is held for exactly one Engine.Step and removed right after.
		case "key":
			Input.keys.Add(t[1]);
			Engine.Step();
			Input.keys.Remove(t[1]);
			break;
		case "send":
			Engine.Wake();
			// The argument is null when the line names only the object and the method.
			Lookup(t[1]).SendMessage(t[2], t.Length > 3 ? rest : null);
			break;
		case "click":
			Engine.Wake();
			((UIButton)Lookup(t[1]).GetComponent(typeof(UIButton))).Click();
			break;
		case "drop":
			Engine.Wake();
			// Two messages go out in order: Begin to the dragged object, then DROPPED_ON to the
			// target. Both carry the dragged button as dragObj.
			IUIObject dragged = (IUIObject)Lookup(t[1]).GetComponent(typeof(UIButton));
			dragged.gameObject.SendMessage("OnEZDragDrop", new EZDragDropParams(EZDragDropEvent.Begin, dragged));
			Lookup(t[2]).SendMessage("OnEZDragDrop", new EZDragDropParams(EZDragDropEvent.DROPPED_ON, dragged));
			break;
		case "pref": PlayerPrefs.SetString(t[1], string.Join(" ", t.Skip(2))); break;
		case "show":
			Engine.Wake();
			Show(string.Join(" ", t.Skip(1)));
			break;
		default: Console.WriteLine("Unknown command: " + t[0]); break;
		}
	}

	// A level scene is loaded as the level select screen (not in the source) would: selected first.
	private static void Load(string scene) {
		// For a level name the menu's selection is set before the scene loads. For example,
		// Scene_Snow_07 gives selectedWorld 2 (its index in Scenes.worlds) and selectedLevel 7.
		// Any other name loads without touching MainMenu.
		Match level = Regex.Match(scene, "^Scene_(Forest|Ruins|Snow|Lava)_([0-9][0-9])$");
		if (level.Success) {
			MainMenu.selectedLevelText = scene;
			MainMenu.selectedWorld = Array.IndexOf(Scenes.worlds, level.Groups[1].Value);
			MainMenu.selectedLevel = int.Parse(level.Groups[2].Value);
		}
		Application.LoadLevel(scene);
	}

	/// <summary>
	/// The form is add path Type... [at x y z] [turn degrees], with component types read up to the
	/// first at or turn. For "add Rock BoxCollider at 1 0 5 turn 90" the object gets position (1,
	/// 0, 5) and a 90 degree turn about the vertical axis.
	/// </summary>
	private static void Add(string[] t, bool prefab) {
		int i = 2;
		List<Type> types = new List<Type>();
		for (; i < t.Length && t[i] != "at" && t[i] != "turn"; i++) {
			Type type = FindType(t[i]);
			if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("No component type " + t[i]);
			types.Add(type);
		}
		GameObject go = Scenes.Make(t[1], types.ToArray());
		for (; i < t.Length; i++) {
			if (t[i] == "at") go.transform.position = new Vector3(Number(t[++i]), Number(t[++i]), Number(t[++i]));
			else if (t[i] == "turn") go.transform.eulerAngles = new Vector3(0, Number(t[++i]), 0);
		}
		// Only an object without a parent becomes a prefab. It leaves Engine.roots and is stored
		// by name, replacing any earlier prefab of that name, and Scenes.Find still reaches it.
		if (prefab && go.transform.parent == null) {
			Engine.roots.Remove(go);
			Scenes.prefabs[go.name] = go;
		}
	}

	// A field or property of the object, or of its first component that has it.
	private static void Set(GameObject go, string member, string value) {
		// The GameObject itself is tried first, then its non-Transform components in the order
		// they were added. On each target a public field wins over a property, and a property
		// without a setter is passed over. The first match is set.
		foreach (object target in new object[] { go }.Concat(Components(go))) {
			FieldInfo field = target.GetType().GetField(member);
			PropertyInfo property = target.GetType().GetProperty(member);
			if (field != null) field.SetValue(target, Value(value, field.FieldType));
			else if (property != null && property.CanWrite) property.SetValue(target, Value(value, property.PropertyType));
			else continue;
			return;
		}
		throw new ArgumentException("No member " + member + " on " + go.name);
	}

	// A path for an object, paths for the objects holding an array's components, a name for a clip,
	// a material or a mesh (blank), a count for clips, numbers for vectors.
	private static object Value(string value, Type type) {
		// Worked cases: an AudioClip[] given "3" gets clip_1 to clip_3. A Vector3 given "1,2,3" or
		// "1 2 3" gets (1, 2, 3). A List<Vector3> given seven numbers gets two points and drops
		// the seventh.
		if (type == typeof(GameObject)) return Lookup(value);
		Type element = type.GetElementType();
		if (type.IsArray && typeof(Component).IsAssignableFrom(element)) {
			string[] paths = value.Split(' ');
			Array components = Array.CreateInstance(element, paths.Length);
			// An object without a component of the element type leaves null in its slot.
			for (int i = 0; i < paths.Length; i++) components.SetValue(Lookup(paths[i]).GetComponent(element), i);
			return components;
		}
		if (type == typeof(Material) || type == typeof(Mesh)) {
			UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
			blank.name = value;
			return blank;
		}
		if (type == typeof(AudioClip)) return new AudioClip(value);
		if (type == typeof(AudioClip[])) return Enumerable.Range(1, int.Parse(value)).Select(n => new AudioClip("clip_" + n)).ToArray();
		if (type != typeof(Vector3) && type != typeof(List<Vector3>)) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		float[] n = value.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
		List<Vector3> points = Enumerable.Range(0, n.Length / 3).Select(k => new Vector3(n[3 * k], n[3 * k + 1], n[3 * k + 2])).ToList();
		// A Vector3 given fewer than three numbers has no point, so points[0] throws and the
		// command fails.
		return type == typeof(Vector3) ? (object)points[0] : points;
	}

	/// <summary>
	/// Owner.Member, where the text before the first dot is a type FindType knows, shows a public
	/// static field or property. Any other text is looked up as an object path.
	/// </summary>
	private static void Show(string what) {
		int dot = what.IndexOf('.');
		Type type = dot > 0 ? FindType(what.Substring(0, dot)) : null;
		if (type != null) {
			string name = what.Substring(dot + 1);
			FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
			PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
			if (field == null && property == null) throw new ArgumentException("No static member " + what);
			Console.WriteLine(what + " = " + Format(field != null ? field.GetValue(null) : property.GetValue(null)));
			return;
		}
		GameObject go = Lookup(what);
		Console.WriteLine(go.name + ": active " + go.active + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in Components(go)) {
			List<string> state = new List<string>();
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			// The component's own type, and its bases up to the engine's (a UIBtnChangePanel is a UIButton).
			for (Type t = c.GetType(); t != null; t = t.BaseType.Namespace == "UnityEngine" ? null : t.BaseType) {
				foreach (FieldInfo f in t.GetFields(flags)) state.Add(f.Name + "=" + Format(f.GetValue(c)));
				foreach (PropertyInfo p in t.GetProperties(flags)) {
					// Indexed properties, such as Animation's this[string], are skipped because
					// GetValue without index arguments cannot read them.
					if (p.GetIndexParameters().Length == 0) state.Add(p.Name + "=" + Format(p.GetValue(c)));
				}
			}
			Console.WriteLine("  " + c.GetType().Name + (state.Count > 0 ? ": " + string.Join(", ", state) : ""));
		}
	}

	/// <summary>
	/// String is tested before IEnumerable so it prints quoted, not as characters. Material is
	/// tested before UnityEngine.Object so it prints its colour, not its name. Vector3 is not
	/// IFormattable and uses its own ToString.
	/// </summary>
	private static string Format(object value) {
		if (value is string) return "\"" + value + "\"";
		if (value is Material) return ((Material)value).color.ToString();
		if (value is UnityEngine.Object) return (UnityEngine.Object)value == null ? "null" : ((UnityEngine.Object)value).name;
		if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString();
	}

	private static IEnumerable<Component> Components(GameObject go) {
		// Transform is left out, so Show prints placement only in its header line and Set never
		// reaches it.
		return go.GetComponents(typeof(Component)).Where(c => !(c is Transform));
	}

	/// <summary>
	/// This goes through Scenes.Find, so inactive objects and prefabs are reachable, and a missing
	/// path is an error, not null.
	/// </summary>
	private static GameObject Lookup(string path) {
		GameObject go = Scenes.Find(path);
		if (go == null) throw new ArgumentException("No object " + path);
		return go;
	}

	private static Type FindType(string name) {
		// Only the simple name is matched, ignoring namespaces. The host's assembly is searched
		// before the engine's, and the first type found wins.
		foreach (Assembly assembly in new Assembly[] { typeof(Commands).Assembly, typeof(GameObject).Assembly }) {
			Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name);
			if (type != null) return type;
		}
		return null;
	}

	private static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
