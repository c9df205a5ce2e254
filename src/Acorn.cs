/*
 * Holds one public string tag on a scene object; Awake does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Acorn : MonoBehaviour {
	
	public string myTag;
	
	void Awake () {
		
	}
}
