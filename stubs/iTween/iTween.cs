// Stand-in for the iTween plug-in, written from its callers: iTween.Hash, and iTween.MoveTo, which
// moves the target along the path's points at "speed" units a second, linearly, then sends
// "oncomplete" to the target and its children. While a tween runs on a target, a new one is dropped.
// iTweenPath holds a named path's nodes; GetPath(name) returns them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	private Vector3[] path;
	private int next;
	private float speed;
	private string oncomplete;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		if (target.GetComponent(typeof(iTween)) != null) return;
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.path = (Vector3[])args["path"];
		tween.speed = Convert.ToSingle(args["speed"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	public void Update() {
		float distance = speed * Time.deltaTime;
		Vector3 position = transform.position;
		while (next < path.Length) {
			Vector3 toNode = path[next] - position;
			if (toNode.magnitude > distance) {
				position = position + toNode * (distance / toNode.magnitude);
				break;
			}
			distance -= toNode.magnitude;
			position = path[next++];
		}
		transform.position = position;
		if (next < path.Length) return;
		Destroy(this);
		if (oncomplete != null) gameObject.BroadcastMessage(oncomplete);
	}
}

public class iTweenPath : MonoBehaviour {
	private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public void Awake() {
		paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName) {
		iTweenPath found;
		return paths.TryGetValue(requestedName, out found) && found != null ? found.nodes.ToArray() : null;
	}
}
