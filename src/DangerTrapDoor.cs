/*
 * Drops the player through a trapdoor. While enabled and the player is not climbing, a player
 * inside the trigger starts the trapdoor clip and sound. Past 65% of the clip, a player still
 * inside, not already falling and with a zero airwalk timer is forced into a fall. A player who
 * leaves early has the clip stopped and rewound.
 */
using UnityEngine;

public class DangerTrapDoor : MonoBehaviour {

	private bool inDanger;
	private ObjectProperties stateObj;

	void Awake () {
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		inDanger = false;
	}
	
	void Update () {
		if (stateObj.disabled == true) {
			animation["trapdoor"].speed = 0f;
			audio.volume = 0;
		}
		else {
			
			// Any move type containing "climb" suspends the trapdoor logic entirely.
			if (CharController.moveType.IndexOf("climb") == -1) {
			
				if ((inDanger == true)&&(animation.isPlaying == false)&&(CharController.dead == false)) {
					animation.Play("trapdoor");
					audio.pitch = CharController.enemySpeedModifier;
					audio.Play();
				}
				else {
					if ((animation["trapdoor"].normalizedTime > 0.65f)&&(CharController.dead == false)) {
						if ((inDanger == true)&&(CharController.moveType != "fall")&&(CharController.timerAirwalk == 0)) {
							CharController.moveType = "fall";
							// The player's vertical speed is seeded downward so the fall begins
							// immediately.
							CharController.deltaY = -0.1f;
							CharController.playerTransform.animation.Play("fall");
						}
					}
					else {
						if (inDanger == false) {
							if ((animation["trapdoor"].normalizedTime > 0)&&(CharController.moveType != "fall"))
								animation.Stop();
							if (CharController.playerTransform.animation.IsPlaying("fall") == false)
								animation["trapdoor"].normalizedTime = 0.05f;
						}
					}
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.name == "Player") {
			inDanger = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.name == "Player") {
			inDanger = false;
			if (CharController.moveType != "fall") {
				audio.Stop();
				// Leaving without falling rewinds the clip to the start, so the next entry replays
				// the full opening.
				animation["trapdoor"].normalizedTime = 0.0f;
			}
		}
	}
}
