// Stand-in for Unity's UnityEngine.Analytics.Analytics: a custom event is printed, and its name is
// kept in UnityStandIn.Host.AnalyticsEvents; nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}");
			Host.AnalyticsEvents.Add(customEventName);
		}
	}
}
