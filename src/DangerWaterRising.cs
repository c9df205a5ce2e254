using UnityEngine;

public class DangerWaterRising : MonoBehaviour {

	private ObjectProperties stateObj;
	private float speed;
	private Transform myAnim;

	// Use this for initialization
	void Awake () 
	{
		stateObj = gameObject.transform.root.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		speed = 0.06f;
		myAnim = gameObject.transform.root;
		
		myAnim.animation["water_rising"].speed = speed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (myAnim.animation.isPlaying == false) {
			myAnim.animation["water_loop"].speed = speed;
			myAnim.animation.Play("water_loop");
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.name == "Player") CharController.health = 0;
	}
}
