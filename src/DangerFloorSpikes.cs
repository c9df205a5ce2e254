/*
 * Runs floor spikes that rise and retract on alternating onTime and offTime phases, after an
 * initial delayStartTime. Update accumulates a timer scaled by the enemy speed modifier. When that
 * timer passes changeTime, the up or down animation and its clip are played at the modifier's
 * speed and pitch. Damage and the collider are then switched together, so the spikes only hurt
 * while raised.
 */
using UnityEngine;

public class DangerFloorSpikes : MonoBehaviour
{
	public float onTime = 0.0F;
	public float offTime = 0.0F;
	public float delayStartTime = 0.0F;
	public AudioClip upClip;
	public AudioClip downClip;
	private float changeTime;
	private ObjectProperties stateObj;
	private Collider myCollider;
	private string state = "in";
	private float delayTimer;
	
	public virtual void  Awake ()
	{
		myCollider = collider;
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		changeTime = delayStartTime;
		delayTimer = 0.0F;
	}
	
	public virtual void  Update ()
	{
		
		if (Time.timeScale != 0.0F) {
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		} 
		
		
		// Each flip resets the timer and loads the length of the phase that is starting. With
		// offTime 2 and a modifier of 0.5, the spikes stay down for 4 real seconds.
		if (changeTime < delayTimer) {
			if (state == "out") {
				changeTime = offTime;
				delayTimer = 0.0F;
				animation["floorspikes_down"].speed = CharController.enemySpeedModifier;
				animation.Play("floorspikes_down");
			audio.pitch = CharController.enemySpeedModifier;
			audio.PlayOneShot(downClip);
				stateObj.dealingDamage = false;
				myCollider.enabled = false;
				state = "in";
			} else {
				// Raising is skipped while the trap is disabled. The timer keeps counting, so the
				// spikes rise right after it is re-enabled.
				if (!stateObj.disabled) {
					changeTime = onTime;
					delayTimer = 0.0F;
					animation["floorspikes_up"].speed = CharController.enemySpeedModifier;
					animation.Play("floorspikes_up");
			audio.pitch = CharController.enemySpeedModifier;
			audio.PlayOneShot(upClip);
					stateObj.dealingDamage = true;
					myCollider.enabled = true;
					state = "out";
				}
				
			} 
		} 
	}
}
