/*
 * Cycles a roller through six staged animations named "roll_" plus the stage, an underscore and
 * rollLength, for example "roll_3_2". Sound clips cycle through the first three rollClip entries.
 * The roller starts on stage 2 with clip index 1. A disabled roller is frozen and muted, and
 * damage is switched back on once Time.time passes the shared damageTimer.
 */
using UnityEngine;

public class DangerRoll : MonoBehaviour
{
	public int rollLength = 0;
	public AudioClip[] rollClip;
	private ObjectProperties stateObj;
	private GameObject rollCtrl;
	private int rollStage;
	private int audioStage;
	private string animName;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		rollCtrl = transform.Find("danger_Rulle_root/danger_Rulle_ctrl/danger_Rulle_Collider").gameObject;
		// Playback begins one second into the clip.
		rollCtrl.audio.time = 1;
		stateObj.dealingDamage = true;
		rollStage = 2;
		audioStage = 1;
		animName = "roll_" + rollStage.ToString() + "_" + rollLength.ToString();
		animation.Play(animName);
	}
	
	public virtual void  Update ()
	{
		
		if (Time.time > stateObj.damageTimer) {
			if (!stateObj.dealingDamage) {
				stateObj.dealingDamage = true;
			} 
		} 
		
		animName = "roll_" + rollStage.ToString() + "_" + rollLength.ToString();
		
		if (stateObj.disabled) {
			animation[animName].speed = 0;
			rollCtrl.audio.volume = 0;
		} else {
			if (!animation.isPlaying) {
				rollStage++;
				audioStage++;
				// Stages wrap from 6 back to 1 and clip indices from 2 back to 0, so rollClip
				// needs at least three entries.
				if (rollStage == 7) {
					rollStage = 1;
				} 
				
				if (audioStage == 3) {
					audioStage = 0;
				} 
				
				animName = "roll_" + rollStage.ToString() + "_" + rollLength.ToString();
				animation.Play(animName);
				rollCtrl.audio.clip = rollClip[audioStage];
				rollCtrl.audio.Play();
			} 
			
			// This is applied every frame, so changes to the speed modifier take effect right
			// away.
			animation[animName].speed = CharController.enemySpeedModifier;
			rollCtrl.audio.volume = 1;
		rollCtrl.audio.pitch = CharController.enemySpeedModifier;
		} 
	}
}
