/*
 * Writes timestamped, prefixed debug messages, but only in development builds.
 */
using UnityEngine;
using System;

public class Logger : MonoBehaviour{
	public static void Log( string text ){		
		if (Debug.isDebugBuild) {
			Debug.Log ("UNITY - " + DateTime.Now.ToLongTimeString () + " - " + text);
		}
	}
}
