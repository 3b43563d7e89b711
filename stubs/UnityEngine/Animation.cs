// Stand-in for the Unity engine's legacy Animation: one clip that moves its object between two
// local positions, in a loop or a ping-pong, and sends its events by name as their time passes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip
	{
		public string name;
		public float length = 1f;
		public bool pingPong;
		// A clip whose two positions are the same moves nothing.
		public Vector3 from, to;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
	}

	// A behaviour that the player loop updates; it plays its clip from the start.
	public class Animation : MonoBehaviour
	{
		public AnimationClip clip;
		private readonly AnimationState state = new AnimationState();

		public AnimationState this[string name] { get { return clip != null && name == clip.name ? state : null; } }

		private void Update()
		{
			float before = state.time;
			state.time += state.speed * Time.deltaTime;
			float period = clip.pingPong ? clip.length * 2 : clip.length;
			float t = state.time % period;
			if (t < 0) t += period;
			if (t > clip.length) t = period - t;
			if (clip.from != clip.to) transform.localPosition = Vector3.Lerp(clip.from, clip.to, t / clip.length);
			foreach (AnimationEvent evt in clip.events)
			{
				double last = evt.time + Math.Floor((state.time - evt.time) / period) * period;
				if (state.time > before && last > before && last >= 0) gameObject.SendMessage(evt.functionName);
			}
		}
	}
}
