/*
 * Tracks whether a tab is in front and fires OnBroughtForward or OnSentBackward only when that
 * state changes. The nullable flag starts unset, so the first call to either method always fires.
 */
using UnityEngine;
using UnityEngine.Events;

namespace BrivaVia
{
	public class Tab : MonoBehaviour
	{
		public UnityEvent OnBroughtForward;
		public UnityEvent OnSentBackward;
		private bool? forward;
		
		public void BringForward()
		{
			if ( !forward.HasValue || !forward.Value)
			{
				forward = true;
				if (OnBroughtForward != null)
				{
					OnBroughtForward.Invoke();
				}
			}
		}
		
		public void SendBackward()
		{
			if ( !forward.HasValue || forward.Value)
			{
				forward = false;
				if (OnSentBackward != null)
				{
					OnSentBackward.Invoke();
				}
			}
		}
	}
}
