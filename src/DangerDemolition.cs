/*
 * Swings a wrecking hazard by alternating the root's demolition1 and demolition2 clips, starting
 * each one only when no clip is playing. Clip speed is the enemy speed modifier plus
 * swingSpeedModifier, and a sound plays with each swing. Disabling sets both clip speeds to zero
 * and mutes the audio, freezing the swing.
 */
using UnityEngine;

[System.Serializable]
public class DangerDemolition : MonoBehaviour {
	
	public float delayStartTime;
	ObjectProperties stateObj;
	GameObject root;
	string state;
	public float swingSpeedModifier;
	
	public DangerDemolition () {
		
	}
	
	public void Awake ()
	{
		stateObj = this.gameObject.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = true;
		state = "demo1";
		root = this.transform.root.gameObject;
	}
	
	public void Update ()
	{
		
		if(Time.time > stateObj.damageTimer && stateObj.dealingDamage == false)
			stateObj.dealingDamage = true;
	
		if(Time.timeSinceLevelLoad > delayStartTime){
			if(stateObj.disabled == true){
				root.animation["demolition1"].speed = 0;
				root.animation["demolition2"].speed = 0;
				this.audio.volume = 0;
			}else{
				this.audio.volume = 1;
				// Restores zeroed speeds on re-enable so a frozen clip resumes; modifier 1 and
				// swingSpeedModifier 0.5 give 1.5.
				if(root.animation["demolition1"].speed == 0) root.animation["demolition1"].speed = CharController.enemySpeedModifier+swingSpeedModifier;
				if(root.animation["demolition2"].speed == 0) root.animation["demolition2"].speed = CharController.enemySpeedModifier+swingSpeedModifier;
				if(root.animation.isPlaying == false){
					// state names the clip to play next, so the two swings always alternate.
					if(state == "demo1"){
						root.animation["demolition1"].speed = CharController.enemySpeedModifier+swingSpeedModifier;
						root.animation.Play("demolition1");
						state = "demo2";
					}else if(state == "demo2"){
						root.animation["demolition2"].speed = CharController.enemySpeedModifier+swingSpeedModifier;
						root.animation.Play("demolition2");
						state = "demo1";
					}
					
					this.audio.pitch = CharController.enemySpeedModifier;
					this.audio.Play();
				}
			}
		}
	}
}
