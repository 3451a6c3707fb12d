// Stand-in for DOTween Pro's DG.Tweening.DOTweenAnimation: a component whose tween plays forward or backwards.
// Nothing is animated here; the calls are accepted and do nothing.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public void DOPlayForward() { }
		public void DOPlayBackwards() { }
	}
}
