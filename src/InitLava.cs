/*
 * Plays a random clip from ambientClips every 15 seconds of level time, with the first one 15 s
 * after Awake.
 */
using UnityEngine;

[System.Serializable]
public class InitLava : MonoBehaviour {

	public AudioClip[] ambientClips;
	private int ambientIntTime;
	private float currentTime;
	private int clips;
	
	private AudioReverbFilter reverbObj;
	
	public virtual void Awake () {
		clips = ambientClips.Length;
		ambientIntTime = 15;
		currentTime = Time.timeSinceLevelLoad + ambientIntTime;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Time.timeSinceLevelLoad > currentTime) {
			currentTime = Time.timeSinceLevelLoad + ambientIntTime;
			// Because the int overload excludes the upper bound, the index stays between 0 and
			// clips - 1.
			audio.clip = ambientClips[Random.Range(0, clips)];
			audio.Play();
		}
	}
	
}
