/*
 * Fires one shot from a point half a unit ahead of the cannon on a repeating timer, playing the
 * root's shoot animation and its audio at the enemy speed modifier. The first shot waits delayTime
 * and later ones wait intervalTime, both counted in modifier-scaled time.
 */
using UnityEngine;

[System.Serializable]
public class DangerCannonSingle : MonoBehaviour {
	
	public GameObject spreadShot;
	public float delayTime;
	public float intervalTime;
	float delayTimer;
	float changeTime;
	float spawnDistance;
	GameObject bullet;
	Vector3 spawnPosition;
	ObjectProperties stateObj;
	Transform myTrans;
	
	public DangerCannonSingle () {
		intervalTime = 2.0f;
		spawnDistance = 0.5f;
	}
	
	public void Awake () {
		myTrans = transform;
		spawnPosition = myTrans.position + (spawnDistance*transform.forward);
		stateObj = myTrans.root.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		changeTime = delayTime;
		delayTimer = 0;
	}
	
	public void Update ()
	{
		if(Time.timeScale != 0)
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
	
		// The timer keeps counting while disabled, so a cannon re-enabled after a long pause fires
		// on its next frame. With modifier 0.5 and intervalTime 2, shots come every 4 real
		// seconds.
		if(!stateObj.disabled && !(changeTime >= delayTimer)){
			
			changeTime = intervalTime;
			delayTimer = 0;
			
			//autofire shot
			spawnPosition = myTrans.position + (spawnDistance*transform.forward);
			
			//set speed of animation, and play it
			myTrans.root.animation["canon_shoot"].speed = CharController.enemySpeedModifier;
			myTrans.root.animation.Play("canon_shoot");
			
			//set pitch of audio source and play it
			audio.pitch = CharController.enemySpeedModifier;
			audio.Play();
			
			bullet = (GameObject)Instantiate(spreadShot, spawnPosition, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
		}
	}
}
