// Stand-in for the engine's sound: AudioClip (the sounds are art and are not in the source: a blank
// clip lasts 1 s), AudioSource (plays its clip in real time at its pitch), AudioListener.volume and
// AudioReverbFilter.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length = 1;

		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public bool loop;
		public float time;
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() {
			playing = clip != null;
		}

		public void Play(ulong delay) {
			Play();
		}

		public void Stop() {
			playing = false;
			time = 0;
		}

		public void PlayOneShot(AudioClip oneShot) {
		}

		internal override void Tick(float deltaTime, float realDeltaTime) {
			if (!playing) return;
			time += realDeltaTime * pitch;
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else Stop();
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioReverbFilter : Behaviour {
	}
}
