/*
 * Plays the root's water_rising clip at speed 0.06, and once nothing is playing switches to
 * water_loop at the same speed. Any collider named Player that enters the trigger has its health
 * set to zero.
 */
using UnityEngine;

public class DangerWaterRising : MonoBehaviour {

	private ObjectProperties stateObj;
	private float speed;
	private Transform rootTrans;

	// Use this for initialization
	void Awake () 
	{
		stateObj = gameObject.transform.root.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		speed = 0.06f;
		rootTrans = gameObject.transform.root;
		
		rootTrans.animation["water_rising"].speed = speed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (rootTrans.animation.isPlaying == false) {
			rootTrans.animation["water_loop"].speed = speed;
			rootTrans.animation.Play("water_loop");
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.name == "Player") CharController.health = 0;
	}
}
