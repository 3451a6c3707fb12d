// Stand-in for Unity's UnityEngine.Events.UnityEventBase, UnityEvent, UnityEvent<T0> and
// UnityEvent<T0, T1>: a list of listeners that Invoke calls in the order they were added. Scenes
// built in code wire their listeners with AddListener. Object.Instantiate copies an event with
// Clone, pointing listeners whose target is in the cloned tree at the clone.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] internal List<Delegate> m_Calls = new List<Delegate>();

		// A copy of this event (same type) whose listeners have their targets passed through
		// remapTarget; a listener whose target maps to a different object is rebound to it.
		internal UnityEventBase Clone(Func<object, object> remapTarget)
		{
			UnityEventBase copy = (UnityEventBase)MemberwiseClone();
			copy.m_Calls = new List<Delegate>();
			foreach (Delegate call in m_Calls)
			{
				object target = call.Target == null ? null : remapTarget(call.Target);
				copy.m_Calls.Add(target == call.Target ? call : Delegate.CreateDelegate(call.GetType(), target, call.Method));
			}
			return copy;
		}

		// The listeners as they are when Invoke starts, so listeners may add others.
		internal Delegate[] Calls() { return m_Calls.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { m_Calls.Add(call); }

		public void Invoke()
		{
			foreach (Delegate call in Calls())
				((UnityAction)call)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate call in Calls())
				((UnityAction<T0>)call)(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { m_Calls.Add(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate call in Calls())
				((UnityAction<T0, T1>)call)(arg0, arg1);
		}
	}
}
