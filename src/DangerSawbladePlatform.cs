/*
 * Spins a child sawblade around the platform by setting its animation speed to the enemy speed
 * modifier times speed, and freezes it and mutes the sound while the root ObjectProperties is
 * disabled. The platform is marked damaging and passable on Awake.
 */
using UnityEngine;

public class DangerSawbladePlatform : MonoBehaviour {


	public float speed = 0.0f;

	private ObjectProperties stateObj;
	private Transform myTrans;

	void Awake() {
		stateObj = gameObject.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = true;
		stateObj.passable = true;
		// The leading slash makes Find resolve an absolute path from the scene root, not from this
		// object.
		myTrans = gameObject.transform.Find("/danger_sawblade_platform/danger_sawblade_around1");
	}
	
	void Update() {	
	
		if (Time.time > stateObj.damageTimer) { 
			if (stateObj.dealingDamage == false)
				stateObj.dealingDamage = true;
		}
	
		if (stateObj.disabled == true) {
			myTrans.animation["sawblade_around1"].speed = 0f;
			audio.volume = 0;
		}
		else {
			myTrans.animation["sawblade_around1"].speed = CharController.enemySpeedModifier*speed;
			audio.pitch = CharController.enemySpeedModifier;
		}
	}
}
