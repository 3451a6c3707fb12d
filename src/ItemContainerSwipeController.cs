/*
 * Turns swipes into carousel steps: a left swipe calls Next and a right swipe calls Previous,
 * subscribing only while enabled so a disabled controller ignores gestures.
 */
using UnityEngine;

public class ItemContainerSwipeController : MonoBehaviour
{
	public ItemContainer container;
	public SwipeGesture swipeGesture;

	void OnEnable()
	{
		swipeGesture.OnSwipeLeft += OnLeftSwipe;
		swipeGesture.OnSwipeRight += OnRightSwipe;
	}

	void OnDisable()
	{
		swipeGesture.OnSwipeLeft -= OnLeftSwipe;
		swipeGesture.OnSwipeRight -= OnRightSwipe;
	}

	private void OnLeftSwipe()
	{
		container.Next();
	}

	private void OnRightSwipe()
	{
		container.Previous();
	}
}
