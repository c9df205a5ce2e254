/*
 * Toggles the root object's floor animation between block_out and block_in on a timer, playing
 * this object's audio at each switch. The first switch comes after delayStartTime; after that the
 * floor stays out for outTime and in for inTime.
 */
using UnityEngine;

[System.Serializable]
public class MovingFloor : MonoBehaviour
{
	public float delayStartTime;
	public float outTime;
	public float inTime;
	private float changeTime;
	private string state = "in";
	private Transform myTrans;
	private float delayTimer;

	public void Awake() {
		myTrans = transform;
		changeTime = delayStartTime;
		delayTimer = 0;
	}

	public void Update() {
		if (Time.timeScale != 0) {
			// The timer does not advance while the time scale is zero, so pausing holds the cycle.
			delayTimer += Time.deltaTime;
		}

		if (changeTime < delayTimer) {
			if (state == "in") {
				myTrans.root.animation.Play("block_out");
				changeTime = outTime;
				delayTimer = 0;
				state = "out";
				audio.Play();	
			}
			else if (state == "out") {
				changeTime = inTime;
				delayTimer = 0;
				myTrans.root.animation.Play("block_in");
				delayStartTime = Time.timeSinceLevelLoad + inTime;
				state = "in";
				audio.Play();	
			}
		}
	}
}
