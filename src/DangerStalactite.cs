/*
 * Drops a stalactite while the player stands in its trigger. Whenever no animation is playing and
 * the player is inside, it starts a looping shake lasting shakeTime divided by the modifier. When
 * that time is up and the object is enabled, it plays the fall clip selected by fallHeight, queues
 * the grow-back clip and deals damage until animations stop or the player leaves.
 */
using UnityEngine;

public class DangerStalactite : MonoBehaviour {
	
	public float shakeTime = 0.0f;
	public string fallHeight = "";
	public AudioClip clipShake;
	public AudioClip clipDrop;
	
	private float changeTime;
	private float idleTime;
	private ObjectProperties stateObj;
	private string state;
	private bool inDanger;

	void Awake () {
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		
		changeTime = 0;
		idleTime = 0;
		state = "idle";
		inDanger = false;
	}
	
	void Update () {
		// Once the fall and grow-back clips have both finished, damage is cleared, and a player
		// still inside triggers a new shake.
		if (animation.isPlaying == false) {
			stateObj.dealingDamage = false;
			if (inDanger == true) {
				state = "shaking";
				// The deadline uses time since level load. For example, shakeTime 1 with a
				// modifier of 2 gives a 0.5 s shake.
				changeTime = Time.timeSinceLevelLoad + (shakeTime * (1/CharController.enemySpeedModifier));
				animation["stalactite_shake"].speed = CharController.enemySpeedModifier;
				animation.Play ("stalactite_shake");
				audio.pitch = CharController.enemySpeedModifier;
				audio.loop = true;
				audio.clip = clipShake;
				audio.Play();
			}
		}
		
		if (Time.timeSinceLevelLoad > changeTime) {
			if ((state == "shaking")&&(!stateObj.disabled)) {
				state = "idle";
				stateObj.dealingDamage = true;
				// fallHeight is appended to the clip name, so it must match the suffix of an
				// existing fall clip.
				animation["stalactite_fall" + fallHeight].speed = CharController.enemySpeedModifier;
				animation.Play("stalactite_fall" + fallHeight);
				animation.PlayQueued("stalactite_growback");
				audio.pitch = CharController.enemySpeedModifier;
				audio.clip = clipDrop;
				audio.loop = false;
				audio.Play();
				idleTime = 2;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if ((other.name == "Player")&&(!stateObj.disabled)) {
			inDanger = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.name == "Player") {
			inDanger = false;
			stateObj.dealingDamage = false;
		}
	}
}
