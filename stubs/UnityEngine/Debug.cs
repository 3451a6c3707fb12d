// Stand-in for Unity's UnityEngine.Debug and LogType: messages are printed to the console (warnings,
// errors and exceptions with their type in front) and raised on Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }

		public static void LogWarning(object message) { Write(message, LogType.Warning); }

		public static void LogError(object message) { Write(message, LogType.Error); }

		public static void LogException(Exception exception)
		{
			string condition = exception.GetType().Name + ": " + exception.Message;
			Console.WriteLine("Exception: " + condition + Environment.NewLine + exception.StackTrace);
			Application.RaiseLogMessage(condition, exception.StackTrace ?? "", LogType.Exception);
		}

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.RaiseLogMessage(text, new System.Diagnostics.StackTrace(2, false).ToString(), type);
		}
	}
}
