// Stand-in for UnityEngine.Animation and AnimationState. The clips are art and are not in the
// source: a state is made on first use and its blank clip lasts 1 s. A state ends at its end (or at
// its start, when its speed is negative); queued states follow.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationState {
		public float speed = 1;
		public float length = 1;
		internal float time;
		internal bool playing;

		public float normalizedTime {
			get { return time / length; }
			set { time = value * length; }
		}
	}

	public class Animation : Behaviour {
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private Queue<string> queued = new Queue<string>();

		public AnimationState this[string name] {
			get {
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool isPlaying {
			get {
				foreach (AnimationState state in states.Values) if (state.playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) {
			AnimationState state;
			return states.TryGetValue(name, out state) && state.playing;
		}

		public bool Play(string name) {
			Stop();
			AnimationState state = this[name];
			state.time = state.speed < 0 ? state.length : 0;
			state.playing = true;
			return true;
		}

		public void CrossFade(string name) {
			if (!IsPlaying(name)) Play(name);
		}

		public void PlayQueued(string name) {
			if (isPlaying) queued.Enqueue(name);
			else Play(name);
		}

		public void Stop() {
			foreach (AnimationState state in states.Values) state.playing = false;
			queued.Clear();
		}

		internal override void Tick(float deltaTime, float realDeltaTime) {
			foreach (AnimationState state in states.Values) {
				if (!state.playing) continue;
				state.time += deltaTime * state.speed;
				if (state.time >= state.length && state.speed > 0) {
					state.time = state.length;
					state.playing = false;
				} else if (state.time <= 0 && state.speed < 0) {
					state.time = 0;
					state.playing = false;
				}
			}
			if (!isPlaying && queued.Count > 0) {
				AnimationState next = this[queued.Dequeue()];
				next.time = 0;
				next.playing = true;
			}
		}

		internal override Component Clone() {
			Animation clone = (Animation)base.Clone();
			clone.states = new Dictionary<string, AnimationState>();
			clone.queued = new Queue<string>();
			return clone;
		}
	}
}
