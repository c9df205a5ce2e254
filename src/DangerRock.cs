/*
 * Cycles a rolling rock through six staged animations, rock_1 to rock_6, with the sound clip
 * stepping through the first three stoneClip entries. Nothing after Awake runs until level time
 * passes delayTimer. While the rock is disabled, its animation is frozen and its sound muted.
 * Damage is switched back on once Time.time passes the shared damageTimer.
 */
using UnityEngine;

public class DangerRock : MonoBehaviour
{
	public float delayTimer = 0.0F;
	private ObjectProperties stateObj;
	public int stoneLength = 0;
	public AudioClip[] stoneClip;
	private GameObject stoneCtrl;
	private int stoneStage;
	private int audioStage;
	private string animName;
	public float speed;
	
	public DangerRock ()
	{
		speed = 1;
	}
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		// The path starts with "/", so the lookup begins at a root object named danger_rock.
		stoneCtrl = transform.Find("/danger_rock/danger_Sten_root/danger_Sten_ctrl").gameObject;
		stoneCtrl.audio.time = 1;
		stateObj.dealingDamage = true;
		// The rock starts on stage 1 with clip index 0. The first advance moves it to stage 2 with
		// clip 1.
		stoneStage = 1;
		audioStage = 0;
		animName = "rock_" + stoneStage.ToString();
		animation.Play(animName);
	}
	
	public virtual void  Update ()
	{
		
		
		if (Time.time > stateObj.damageTimer) {
			if (!stateObj.dealingDamage) {
				stateObj.dealingDamage = true;
			} 
		} 
		
		if (Time.timeSinceLevelLoad > delayTimer) {
			animName = "rock_" + stoneStage.ToString();
			// Stages 2 and 5 take a length suffix. With stoneLength 3, stage 2 plays "rock_2_3".
			if ((stoneStage == 2) || (stoneStage == 5)) {
				animName += ("_" + stoneLength.ToString());
			} 
			
			if (stateObj.disabled) {
				animation[animName].speed = 0;
				stoneCtrl.audio.volume = 0;
			} else {
				if (!animation.isPlaying) {
					stoneStage++;
					audioStage++;
				// Stages wrap from 6 back to 1, and clip indices wrap from 2 back to 0, so
				// stoneClip needs at least three entries.
				if (stoneStage == 7) {
						stoneStage = 1;
					} 
					
				if (audioStage == 3) {
						audioStage = 0;
					} 
					
				animName = "rock_" + stoneStage.ToString();
				if ((stoneStage == 2) || (stoneStage == 5)) {
					animName += ("_" + stoneLength.ToString());
				} 
					
				animation[animName].speed = speed;
					animation.Play(animName);
					stoneCtrl.audio.clip = stoneClip[audioStage];
					stoneCtrl.audio.Play();
				}
				
				// This runs every frame, so the speed set when the clip started is replaced by
				// speed times the enemy modifier.
				animation[animName].speed = speed * CharController.enemySpeedModifier;
				stoneCtrl.audio.volume = 1;
			stoneCtrl.audio.pitch = CharController.enemySpeedModifier;
			} 
		} 
	}
}
