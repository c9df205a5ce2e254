/*
 * Runs a fish that jumps out and drops back in, firing once its waiting time has passed. It reads
 * and sets the ObjectProperties and plays the animation on the root object, and it starts in the
 * "in" state. Damage and passable are set once in Awake and are never changed here.
 */
using UnityEngine;

public class DangerFish : MonoBehaviour
{
	public float inTime = 0.0F;
	public float delayStartTime = 0.0F;
	public AudioClip outClip;
	public AudioClip inClip;
	private float changeTime;
	private ObjectProperties stateObj;
	private Transform myTrans;
	private string state = "in";
	private float delayTimer;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = true;
		stateObj.passable = true;
		changeTime = delayStartTime;
		myTrans = transform.root;
		delayTimer = 0.0F;
		state = "in";
	}
	
	public virtual void  Update ()
	{
		
		if (Time.timeScale != 0.0F) {
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		} 
		
		
		// The "out" phase ends by animation progress, not by the timer. Once the jump is past 85
		// percent, the inTime wait starts from zero.
		if (state == "out") {
			if (animation["fish"].normalizedTime > 0.85F) {
				changeTime = inTime;
				delayTimer = 0.0F;
			audio.pitch = CharController.enemySpeedModifier;
			audio.PlayOneShot(inClip);
				state = "in";
			} 
		} else {
			// The wait is compared against a timer scaled by the enemy speed modifier. The first
			// jump waits delayStartTime. While disabled the fish stays in, and it jumps as soon as
			// it is re-enabled.
			if (changeTime < delayTimer) {
				if (!stateObj.disabled) {
					if (state == "in") {
						myTrans.animation["fish"].speed = CharController.enemySpeedModifier;
						myTrans.animation.Play("fish");
			audio.pitch = CharController.enemySpeedModifier;
			audio.PlayOneShot(outClip);
						state = "out";
					}
					
				}
				
			} 
		}
		
	}
}
