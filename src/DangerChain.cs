/*
 * Keeps a chain hazard damaging and passable, and turns damage back on once stateObj.damageTimer
 * has passed. It drives the root's chain animation and sound from the enemy speed modifier, or
 * freezes and mutes them while disabled.
 */
using UnityEngine;

[System.Serializable]
public class DangerChain : MonoBehaviour {
	
	public float speed;
	float delayStartTime;
	ObjectProperties stateObj;
	Transform myTrans;
	
	public DangerChain () {
		
	}
	
	public void Awake ()
	{
		stateObj = this.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = true;
		stateObj.passable = true;
		myTrans = transform;
	}
	
	public void Update ()
	{
		
		if(Time.time > stateObj.damageTimer && stateObj.dealingDamage == false)
			stateObj.dealingDamage = true;
	
		if(Time.timeSinceLevelLoad > delayStartTime){
			if(stateObj.disabled == true){
				myTrans.root.animation["chain"].speed = 0;
				this.audio.volume = 0;
			}else{
				// Animation speed is modifier/1.95 times speed: modifier 1 and speed 1.95 give 1.
				myTrans.root.animation["chain"].speed = (CharController.enemySpeedModifier/1.95f) * speed;
				this.audio.pitch = CharController.enemySpeedModifier;
				this.audio.volume = 1;
			}
		}
	}
}
