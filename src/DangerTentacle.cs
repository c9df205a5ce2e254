/*
 * Raises and lowers a tentacle on a timer. delayTimer accumulates modifier-scaled time. Each time
 * it passes changeTime, the tentacle alternates between the down clip (harmless, passable, then an
 * offTime wait) and, if enabled, the up clip (damaging, then an onTime wait). Clip names are built
 * from tentacleType. While damaging, a sound starts once the up clip passes 80%.
 */
using UnityEngine;

public class DangerTentacle : MonoBehaviour {

	public float onTime = 0.0f;
	public float offTime = 0.0f;
	public float delayStartTime = 0.0f;
	public string tentacleType = "";
	
	private float changeTime;
	private ObjectProperties stateObj;
	private bool tentacleDown;
	private float delayTimer;

	void Awake () {
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		
		changeTime = delayStartTime;
		delayTimer = 0;
	}
	
	void Update () {
		if (Time.timeScale != 0)
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		
		// When the up clip finishes, the tentacle stops dealing damage but stays impassable until
		// it next goes down.
		if (stateObj.dealingDamage == true) { 
			if (animation.isPlaying == false) {
				stateObj.passable = false;
				stateObj.dealingDamage = false;
			}
			if (animation["tentacle_" + tentacleType + "_up"].normalizedTime > 0.8f) {
				if (audio.isPlaying == false) {
					audio.pitch = CharController.enemySpeedModifier;
					audio.Play();
				}
			}
		}
		
		if (changeTime < delayTimer) {
		
			// tentacleDown starts false, so the first timeout after delayStartTime plays the down
			// clip. A disabled tentacle can still lower but never rises.
			if (tentacleDown == false) {
				changeTime = offTime;
				delayTimer = 0;
				animation["tentacle_" + tentacleType + "_down"].speed = CharController.enemySpeedModifier;
				animation.Play("tentacle_" + tentacleType + "_down");
				stateObj.dealingDamage = false;
				tentacleDown = true;
				stateObj.passable = true;
			}
			else {
				if (stateObj.disabled == false) {
					changeTime = onTime;
					delayTimer = 0;
					animation["tentacle_" + tentacleType + "_up"].speed = CharController.enemySpeedModifier;
					animation.Play("tentacle_" + tentacleType + "_up");
					stateObj.dealingDamage = true;
					tentacleDown = false;
				}
			}
		}
	}
}
