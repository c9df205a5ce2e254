/*
 * Runs a timed springboard cycle by comparing changeTime with level time. Idle switches to
 * shaking, shaking plays the shake loop, and active plays the launch, throwing the player along
 * the shared catapult path only if they are inside the trigger. The quiet span is upTime plus
 * offTime and the shake lasts onTime; both offTime and onTime are divided by the enemy speed
 * modifier.
 */
using UnityEngine;

[System.Serializable]
public class DangerCatapultPlayer : MonoBehaviour {

	public float onTime;
	public float offTime;
	public float delayStartTime;
	public string catPath;
	public AudioClip clipShake;
	public AudioClip clipLaunch;
	float changeTime;
	ObjectProperties stateObj;
	bool catapultUp;
	string state;
	float upTime;
	public bool inDanger;
	
	public DangerCatapultPlayer () {
		this.catPath = string.Empty;
		upTime = 1.2f;
	}

	public void Awake () {
		stateObj = this.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		changeTime = Time.timeSinceLevelLoad + delayStartTime;
		state = "idle";
		inDanger = false;
	}
	
	public void Update ()
	{
		if(Time.timeSinceLevelLoad <= changeTime)
			return;
		
				
		// While disabled, idle and shaking keep their state, but a step that is already active
		// still launches.
		if(state == "idle" && !stateObj.disabled){
			changeTime = Time.timeSinceLevelLoad + offTime * (1 / CharController.enemySpeedModifier);
			state = "shaking";			
			stateObj.passable = true;
			CharController.blocked = false;
		}else if(state == "shaking" && !stateObj.disabled){
			
			animation["springboard_loop"].speed = CharController.enemySpeedModifier;
			animation.Play("springboard_loop");
			audio.pitch = CharController.enemySpeedModifier;
			audio.clip = clipShake;
			audio.Play();
			// With onTime 2 and modifier 0.5, the shake lasts 4 seconds.
			changeTime = Time.timeSinceLevelLoad + onTime * (1 / CharController.enemySpeedModifier);
			state = "active";
		}else if(state == "active"){
			
			animation.Play("springboard_activate");
			
		    audio.pitch = CharController.enemySpeedModifier;
			audio.clip = clipLaunch;
			audio.Play();
			
			if(state != "idle" && inDanger){
				iTween.MoveTo(CharController.playerTransform.gameObject, iTween.Hash("path", iTweenPath.GetPath(CharController.catapultPath), "speed", 20, "easetype", "linear", "oncomplete", "EndTween", "movetopath", false)); 
				CharController.moveType = "flying";
				CharController.playerTransform.animation.CrossFade("fly");		
				CharController.speedStep = 0;
			}
			
			// upTime is not scaled by the modifier, so the wait after a launch is 1.2 seconds at
			// any speed.
			changeTime = Time.timeSinceLevelLoad + upTime;
			state = "idle";
			stateObj.passable = false;
		}
		
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.name == "Player"){
			inDanger = true;
			CharController.catapultPath = this.catPath;
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if(other.name == "Player"){
			inDanger = false;
		}
	}
}
