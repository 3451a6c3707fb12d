// Stand-in for Unity's UnityEngine.Animator: nothing is animated. The host gives a state its length
// and its animation events (UnityStandIn.Host.SetState); Play starts that state, and each event is
// sent with SendMessage to the animator's GameObject once its time has passed in game time, while the
// animator is enabled and active. A state the host did not set plays with no events.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal class State
		{
			public float length;
			public (float time, string method)[] events;
		}

		// Shared with clones; Host.SetState replaces the dictionary rather than changing it.
		internal Dictionary<string, State> states = new Dictionary<string, State>();

		[NonSerialized] internal readonly List<(float time, string method)> pending = new List<(float time, string method)>();
		[NonSerialized] internal float elapsed;
		[NonSerialized] internal int plays;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			plays++;
			pending.Clear();
			elapsed = 0f;
			if (!states.TryGetValue(stateName, out State state))
				return;
			if (!float.IsNegativeInfinity(normalizedTime))
				elapsed = normalizedTime * state.length;
			foreach (var e in state.events)
			{
				if (e.time >= elapsed)
					pending.Add(e);
			}
			pending.Sort((a, b) => a.time.CompareTo(b.time));
			if (pending.Count > 0 && !Engine.animators.Contains(this))
				Engine.animators.Add(this);
		}

		// One frame of game time: fires the events that are due; false once none are left.
		internal bool Advance(float deltaTime)
		{
			if (destroyed)
				return false;
			if (!isActiveAndEnabled)
				return true;
			elapsed += deltaTime;
			int play = plays;
			while (pending.Count > 0 && pending[0].time <= elapsed && play == plays)
			{
				string method = pending[0].method;
				pending.RemoveAt(0);
				gameObject.SendMessage(method);
			}
			return pending.Count > 0;
		}
	}
}
