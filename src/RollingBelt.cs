/*
 * Plays the belt animation clip at three times its normal speed.
 */
using UnityEngine;

[System.Serializable]
public class RollingBelt : MonoBehaviour
{
	public void Awake() {
		animation["belt"].speed = 3;
	}
}
