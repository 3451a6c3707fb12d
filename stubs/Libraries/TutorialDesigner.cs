// Stand-in for Tutorial Designer's TutorialDesigner.EventManager: TriggerEvent(name) prints the event and calls
// what listens to that name (AddListener / RemoveListener).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TutorialDesigner
{
	public static class EventManager
	{
		private static Dictionary<string, Action> listeners = new Dictionary<string, Action>();

		public static void AddListener(string eventName, Action listener)
		{
			Action existing;
			listeners.TryGetValue(eventName, out existing);
			listeners[eventName] = existing + listener;
		}

		public static void RemoveListener(string eventName, Action listener)
		{
			Action existing;
			if (listeners.TryGetValue(eventName, out existing))
				listeners[eventName] = existing - listener;
		}

		public static void TriggerEvent(string eventName)
		{
			Debug.Log("TutorialDesigner event: " + eventName);
			Action listener;
			if (listeners.TryGetValue(eventName, out listener) && listener != null)
				listener();
		}
	}
}
