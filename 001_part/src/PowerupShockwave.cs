using UnityEngine;

[System.Serializable]
public class PowerupShockwave : MonoBehaviour
{
	private Quaternion fixedRotation;
	[System.NonSerialized]
	public static Transform myTransform;
	[System.NonSerialized]
	public static Animation myAnim;

	public void Awake() {
		myTransform = transform;
		myAnim = animation;
		fixedRotation = myTransform.rotation;
	}

	public void LateUpdate() {
		myTransform.rotation = fixedRotation;
	}
}
