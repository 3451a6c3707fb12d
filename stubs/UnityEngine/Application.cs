// Stand-in for Unity's UnityEngine.Application: log messages are raised on logMessageReceived;
// OpenURL only prints the address (and UnityStandIn.Host.OpenedURLs keeps it); Quit sets
// Host.QuitRequested, which ends the host's frame loop.
using System;
using UnityStandIn;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived == null)
				return;
			foreach (LogCallback handler in logMessageReceived.GetInvocationList())
			{
				try { handler(condition, stackTrace, type); }
				catch (Exception e) { Console.WriteLine("Exception in a log handler: " + e); }
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			Host.OpenedURLs.Add(url);
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
		}
	}
}
