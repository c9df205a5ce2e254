/*
 * Runs a ram that pushes out and pulls back on alternating onTime and offTime phases, after
 * delayStartTime. The timer is scaled by the enemy speed modifier. Pushing out plays the out
 * animation and clip, makes the object impassable and starts damage. Pulling back reverses all
 * three.
 */
using UnityEngine;

public class DangerRam : MonoBehaviour
{
	public float onTime = 0.0F;
	public float offTime = 0.0F;
	public float delayStartTime = 0.0F;
	public AudioClip clipOut;
	public AudioClip clipIn;
	private float changeTime;
	private ObjectProperties stateObj;
	private bool ramOut;
	private float delayTimer;
	
	public virtual void  Awake ()
	{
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
		
		
		// Damage ends as soon as the ram_out animation stops, but the object stays impassable
		// while extended. Only pulling back makes it passable again.
		if (stateObj.dealingDamage) {
			if (!animation.isPlaying) {
				stateObj.passable = false;
				stateObj.dealingDamage = false;
			} 
		} 
		
		
		if (changeTime < delayTimer) {
			if (ramOut) {
				changeTime = offTime;
				delayTimer = 0.0F;
				animation["ram_in"].speed = CharController.enemySpeedModifier;
				animation.Play("ram_in");
			audio.pitch = CharController.enemySpeedModifier;
				audio.clip = clipIn;
				audio.Play();
				ramOut = false;
				stateObj.passable = true;
				stateObj.dealingDamage = false;
			} else {
				// A disabled ram never extends, though an extended one still retracts.
				if (!stateObj.disabled) {
					changeTime = onTime;
					delayTimer = 0.0F;
					animation["ram_out"].speed = CharController.enemySpeedModifier;
					animation.Play("ram_out");
			audio.pitch = CharController.enemySpeedModifier;
					audio.clip = clipOut;
					audio.Play();
					ramOut = true;
					stateObj.passable = false;
					stateObj.dealingDamage = true;
				}
				
			} 
		} 
	}
}
