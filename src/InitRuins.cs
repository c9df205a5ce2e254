/*
 * Every 8 seconds after the level loads, picks a random clip from ambientClips and plays it on the
 * attached AudioSource, replacing the clip already there.
 */
using UnityEngine;

[System.Serializable]
public class InitRuins : MonoBehaviour {

	public AudioClip[] ambientClips;
	private int ambientIntTime;
	private float currentTime;
	private int clips;
	
	private AudioReverbFilter reverbObj;
	
	public void Awake () {
		clips = ambientClips.Length;
		ambientIntTime = 8;
		// The first clip plays 8 seconds after load, not at once.
		currentTime = Time.timeSinceLevelLoad + ambientIntTime;
	}
	
	public void  Update (){
		if(Time.timeSinceLevelLoad > currentTime) {
			currentTime = Time.timeSinceLevelLoad + ambientIntTime;
			audio.clip = ambientClips[Random.Range(0, clips)];
			audio.Play();
		}
	}
}
