/*
 * Runs a sawblade that retracts and extends on alternating offTime and onTime phases, using a
 * timer scaled by the enemy speed modifier. The blade starts in the "out" state, so its first
 * flip, after delayStartTime, plays the retract animation. Extending plays sawblade_out with the
 * spin queued after it and turns damage on. Retracting turns damage off and lowers the volume to
 * 0.2.
 */
using UnityEngine;

public class DangerSawbladeInout : MonoBehaviour
{
	public float onTime = 0.0F;
	public float offTime = 0.0F;
	public float delayStartTime = 0.0F;
	private float changeTime;
	private ObjectProperties stateObj;
	private Collider myCollider;
	private string state = "out";
	private Transform myTransform;
	private float delayTimer;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		changeTime = delayStartTime;
		myTransform = transform;
		delayTimer = 0.0F;
	}
	
	public virtual void  Update ()
	{
		
		if (Time.timeScale != 0.0F) {
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		} 
		
		
		// Each flip resets the timer. With onTime 4 and a modifier of 2, the blade stays out for 2
		// real seconds.
		if (changeTime < delayTimer) {
			if (state == "out") {
				changeTime = offTime;
				delayTimer = 0.0F;
				animation["sawblade_in"].speed = CharController.enemySpeedModifier;
				animation.Play("sawblade_in");
				audio.volume = 0.2F;
				stateObj.dealingDamage = false;
				state = "in";
				Vector3 newPos = myTransform.position;
				// This shift and the opposite one when extending cancel out over a full cycle.
				newPos.x = newPos.x + 0.001F;
				myTransform.position = newPos;
			} else {
				// A retracted, disabled blade stays in, and it extends on the first frame after it
				// is re-enabled.
				if (!stateObj.disabled) {
					stateObj.dealingDamage = true;
					changeTime = onTime;
					delayTimer = 0.0F;
					animation["sawblade_out"].speed = CharController.enemySpeedModifier;
					animation.Play("sawblade_out");
					animation.PlayQueued("sawblade_spin");
			audio.pitch = CharController.enemySpeedModifier;
					audio.volume = 1;
					Vector3 newPos = myTransform.position;
					newPos.x = newPos.x - 0.001F;
					myTransform.position = newPos;
					state = "out";
				}
				
			} 
		} 
	}
}
