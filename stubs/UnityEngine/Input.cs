// Stand-in for Unity's UnityEngine.Input, Touch and TouchPhase: the touches of this frame are the
// ones the host set with UnityStandIn.Host.SetTouches (cleared after each frame).
using System;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Touch[] touches = Array.Empty<Touch>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
