// Stand-in for Unity's UnityEngine.YieldInstruction, Coroutine and WaitForSeconds. A coroutine runs
// to its first yield when started, then is resumed by the frame loop (after Update): `yield return
// null` waits one frame, WaitForSeconds waits game time (Time.time), a Coroutine waits until that
// one has finished, a WWW until its download is done. An exception ends the coroutine and is logged.
using System;
using System.Collections;
using UnityStandIn;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitingFor;
		double resumeAt;
		internal int lastFrame;
		internal bool finished;
		internal bool stopped;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready
		{
			get
			{
				switch (waitingFor)
				{
					case WaitForSeconds _: return Engine.time >= resumeAt;
					case Coroutine inner: return inner.finished;
					case WWW www: return www.isDone;
					default: return true;
				}
			}
		}

		internal void Resume()
		{
			lastFrame = Engine.frame;
			try
			{
				if (!routine.MoveNext())
				{
					finished = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				finished = true;
				return;
			}
			waitingFor = routine.Current;
			if (waitingFor is WaitForSeconds wait)
				resumeAt = Engine.time + wait.seconds;
		}
	}
}
