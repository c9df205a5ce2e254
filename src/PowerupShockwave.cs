/*
 * Keeps the object facing its initial direction by restoring the Awake rotation in every
 * LateUpdate, and shares its Animation statically.
 */
using UnityEngine;

[System.Serializable]
public class PowerupShockwave : MonoBehaviour
{
	private Quaternion fixedRotation;
	private Transform myTransform;
	[System.NonSerialized]
	public static Animation myAnim;

	public void Awake() {
		myTransform = transform;
		// Static, so each new instance replaces the previous one's Animation.
		myAnim = animation;
		fixedRotation = myTransform.rotation;
	}

	public void LateUpdate() {
		myTransform.rotation = fixedRotation;
	}
}
