/*
 * Runs an icicle that starts shaking while the player is inside its trigger, then falls and grows
 * back. When no animation is playing, damage is turned off, and if the player is still inside, a
 * new shake begins. After shakeTime the fall and the queued growback play back to back. Damage is
 * on only during that sequence.
 */
using UnityEngine;

public class DangerIcicle : MonoBehaviour
{
	public float shakeTime = 0.0F;
	public string fallHeight;
	public AudioClip clipShake;
	public AudioClip clipDrop;
	private float changeTime;
	private float idleTime;
	private ObjectProperties stateObj;
	private string state;
	private bool inDanger;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		changeTime = 0.0F;
		idleTime = 0.0F;
		state = "idle";
		inDanger = false;
	}
	
	public virtual void  Update ()
	{
		
		if (!animation.isPlaying) {
			stateObj.dealingDamage = false;
			if (inDanger) {
				state = "shaking";
				// The deadline is absolute level time, and the speed modifier is read once here.
				// With shakeTime 2 and a modifier of 0.5, the icicle falls 4 seconds later.
				changeTime = Time.timeSinceLevelLoad + shakeTime * (1 / CharController.enemySpeedModifier);
				animation["icicle_loop"].speed = CharController.enemySpeedModifier;
				animation.Play("icicle_loop");
			audio.pitch = CharController.enemySpeedModifier;
				audio.loop = true;
				audio.clip = clipShake;
				audio.Play();
			} 
		} 
		
		
		// Leaving the trigger does not cancel a shake already under way, so the icicle still falls
		// once the deadline passes.
		if (Time.timeSinceLevelLoad > changeTime) {
			if (state == "shaking") {
				if (!stateObj.disabled) {
					state = "idle";
					stateObj.dealingDamage = true;
					animation["icicle_fall" + fallHeight].speed = CharController.enemySpeedModifier;
					// fallHeight is appended as-is to pick the clip. For example, "2" selects
					// "icicle_fall2".
					animation.Play("icicle_fall" + fallHeight);
					// The queued growback keeps the animation playing, so a new shake can only
					// start after the icicle has regrown.
					animation.PlayQueued("icicle_growback");
			audio.pitch = CharController.enemySpeedModifier;
					audio.loop = false;
					audio.clip = clipDrop;
					audio.Play();
					idleTime = 2.0F;
				}
				
			} 
		} 
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  )
	{
		if (other.name == "Player") {
			if (!stateObj.disabled) {
				inDanger = true;
			}
			
		} 
	}
	
	public virtual void  OnTriggerExit ( Collider  other  )
	{
		if (other.name == "Player") {
			inDanger = false;
		stateObj.dealingDamage = false;
		}
		 
	}
}
