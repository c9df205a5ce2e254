/*
 * Runs a hammer that slams down and lifts back up on a timed cycle. A down swing turns damage on.
 * When the swing animation stops, damage ends and the object is made impassable, so the lowered
 * hammer blocks the way until it lifts. Lifting makes the object passable again. Phase timing uses
 * a timer scaled by the enemy speed modifier.
 */
using UnityEngine;

public class DangerHammer : MonoBehaviour
{
	public float onTime = 0.0F;
	public float offTime = 0.0F;
	public float delayStartTime = 0.0F;
	private float changeTime;
	private ObjectProperties stateObj;
	private bool hammerDown;
	private GameObject hammerHead;
	private float delayTimer;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		hammerHead = transform.Find("danger_Hammare_root/danger_Hammare_rotate/danger_Hammare_hit").gameObject;
		changeTime = delayStartTime;
		delayTimer = 0.0F;
	}
	
	public virtual void  Update ()
	{
		
		if (Time.timeScale != 0.0F) {
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		} 
		
		
		// dealingDamage is true only from the start of a down swing until its animation ends or
		// the hammer lifts. It therefore also marks the window in which the impact sound may play.
		if (stateObj.dealingDamage) {
			if (!animation.isPlaying) {
				stateObj.passable = false;
				stateObj.dealingDamage = false;
			} 
			
			
			if (animation["hammer_down"].normalizedTime > 0.8F) {
				// The isPlaying check keeps the impact sound from restarting on every frame past
				// 80 percent of the swing.
				if (!hammerHead.audio.isPlaying) {
			hammerHead.audio.pitch = CharController.enemySpeedModifier;
					hammerHead.audio.Play();
				} 
				
			} 
			
		} 
		
		
		if (changeTime < delayTimer) {
			if (hammerDown) {
				changeTime = offTime;
				delayTimer = 0.0F;
				animation["hammer_up"].speed = CharController.enemySpeedModifier;
				animation.Play("hammer_up");
				stateObj.dealingDamage = false;
				hammerDown = false;
				stateObj.passable = true;
			} else {
				// A disabled hammer is never lowered, but a lowered one can still lift, because
				// the up branch has no disabled check.
				if (!stateObj.disabled) {
					changeTime = onTime;
					delayTimer = 0.0F;
					animation["hammer_down"].speed = CharController.enemySpeedModifier;
					animation.Play("hammer_down");
					stateObj.dealingDamage = true;
					hammerDown = true;
				}
				
			} 
		} 
	}
}
