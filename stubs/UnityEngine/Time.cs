// Stand-in for Unity's UnityEngine.Time: deltaTime and time are game time, moved only by the frames
// that UnityStandIn.Host runs; realtimeSinceStartup is the wall clock since the program started.
using System.Diagnostics;
using UnityStandIn;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch sinceStartup = Stopwatch.StartNew();

		public static float deltaTime { get { return Engine.deltaTime; } }

		public static float time { get { return (float)Engine.time; } }

		public static float realtimeSinceStartup { get { return (float)sinceStartup.Elapsed.TotalSeconds; } }
	}
}
