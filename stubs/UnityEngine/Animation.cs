// Stand-in for UnityEngine.Animation, AnimationState and WrapMode (Unity engine): named clips that play for their length in
// scaled time. No poses are computed; clip time advances lazily from Time.time when read.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name { get; internal set; }
		public float length { get; internal set; }
		public WrapMode wrapMode { get; set; }

		internal bool playing;
		float speedValue = 1f, timeValue;
		double lastTime;

		public float speed { get { return speedValue; } set { Advance(); speedValue = value; } }
		public bool enabled { get { Advance(); return playing; } }

		internal void Start()
		{
			Advance();
			if (!playing) { playing = true; timeValue = 0f; }
		}

		internal void Stop() { playing = false; timeValue = 0f; }

		// Once/Default clips stop (and rewind) at their end; ClampForever holds the last frame and keeps playing.
		internal void Advance()
		{
			double now = Time.timeAsDouble;
			if (playing)
			{
				timeValue += (float)(now - lastTime) * speedValue;
				bool pastEnd = speedValue >= 0f ? timeValue >= length : timeValue <= 0f;
				if (pastEnd && (wrapMode == WrapMode.Once || wrapMode == WrapMode.Default)) Stop();
				else if (wrapMode == WrapMode.ClampForever) timeValue = Mathf.Clamp(timeValue, 0f, length);
			}
			lastTime = now;
		}
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public WrapMode wrapMode = WrapMode.Default;

		// For the host: stands in for the clips the Inspector lists.
		public void AddClip(string name, float length)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, length = length, wrapMode = wrapMode });
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		// An already playing clip goes on from where it is; the other clips stop.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Engine.Record("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in states) if (s != state) s.Stop();
			state.Start();
			return true;
		}

		// No blending: switches at once.
		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
	}
}
