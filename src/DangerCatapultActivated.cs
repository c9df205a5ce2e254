/*
 * Launches the player along a named iTween path while they stand on this springboard. Entering the
 * trigger publishes catPath through CharController.catapultPath. Update then plays a shake loop
 * and, after one second of level time, plays the launch, moves the player along the path at speed
 * 20 and switches them to flying. Leaving the trigger cancels a pending launch and stops the
 * shake.
 */
using UnityEngine;

[System.Serializable]
public class DangerCatapultActivated : MonoBehaviour {

	public string catPath;
	public AudioClip clipShake;
	public AudioClip clipLaunch;
	bool inDanger;
	bool activated;
	ObjectProperties stateObj;
	float timer;
	
	public DangerCatapultActivated () {
		this.catPath = string.Empty;
	}
	
	public void Awake () {
		stateObj = this.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		inDanger = false;
		activated = false;
	}
	
	public void Update ()
	{
		// If the player is still inside after a launch, a new shake starts once the launch
		// animation finishes.
		if(!activated && inDanger && !animation.isPlaying){
			animation.Play("springboard_loop");
			this.audio.clip = clipShake;
			this.audio.Play();
			activated = true;
			timer = Time.timeSinceLevelLoad+1;
		}
		else if(activated && Time.timeSinceLevelLoad > timer){
			this.animation.Play("springboard_activate");
			this.audio.clip = clipLaunch;
			this.audio.Play();
			iTween.MoveTo(CharController.playerTransform.gameObject, iTween.Hash("path", iTweenPath.GetPath(CharController.catapultPath), "speed", 20, "easetype", "linear", "oncomplete", "EndTween", "movetopath", false)); 
			CharController.moveType = "flying";
			CharController.playerTransform.animation.CrossFade("fly");
			activated = false;
		}
		else if(!inDanger && this.animation.IsPlaying("springboard_loop")){
			animation.Stop();
			this.audio.Stop();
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
			activated = false;
		}
	}
}
