/*
 * Cycles spears in and out on a timer. delayTimer accumulates modifier-scaled time, and once it
 * passes changeTime while the spears are in and enabled, the out clip plays and the spears deal
 * damage and become impassable. As soon as the out clip stops, they retract, become harmless and
 * passable, clear CharController.blocked, and wait inTime before the next thrust. The first thrust
 * waits delayStartTime.
 */
using UnityEngine;

public class DangerSpears : MonoBehaviour {
		
	public float inTime = 0.0f;
	public AudioClip outClip;
	public AudioClip inClip;
	public float delayStartTime = 0.0f;

	private float changeTime;
	private ObjectProperties stateObj;
	private Transform myTrans;
	private string state;
	private float delayTimer;
	
	void Awake () {
		stateObj = gameObject.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		changeTime = delayStartTime;
		myTrans = transform.root;
		state = "in";
		delayTimer = 0;
	}
	
	void Update () {
		if (Time.timeScale != 0)
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
	
		// Retraction is driven by the out clip finishing, so how long the spears stay out depends
		// on that clip's length and speed, not on a timer.
		if (state == "out" && myTrans.animation.IsPlaying("spears_out") == false) {
			changeTime = inTime;
			delayTimer = 0;
			myTrans.animation["spears_in"].speed = CharController.enemySpeedModifier;
			myTrans.animation.Play("spears_in");
			audio.pitch = CharController.enemySpeedModifier;
			audio.PlayOneShot(inClip);
			
			stateObj.dealingDamage = false;
			stateObj.passable = true;
			CharController.blocked = false;
			state = "in";
		}
		else {
			if (changeTime < delayTimer && stateObj.disabled == false && state == "in") {
				myTrans.animation["spears_out"].speed = CharController.enemySpeedModifier;
				myTrans.animation.Play("spears_out");
				audio.pitch = CharController.enemySpeedModifier;
				audio.PlayOneShot(outClip);
				
				stateObj.dealingDamage = true;
				stateObj.passable = false;
				state = "out";
			}
		}
	}
}
