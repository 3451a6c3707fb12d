/*
 * Detects fast horizontal swipes made with the first touch. Began records where and when the touch
 * started. On Ended, the displacement, its angle from horizontal and its average speed are checked
 * against the thresholds, and the horizontal direction picks which event fires.
 */
using UnityEngine;

public class SwipeGesture : MonoBehaviour
{
	private Vector2 startPosition;
	private float startTime;

	public float minDistance = 250f; //min distance in pixel
	public float maxAngle = 25f; //max angle in degree, relative to horizontal axes
	public float minSpeed = 1000f; //min speed in pixel / second

	public event System.Action OnSwipeLeft;
	public event System.Action OnSwipeRight;

	private void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Vector2 endPos = Input.GetTouch(0).position;
                Vector2 distanceVector = endPos - startPosition;
                // Straight-line length of the swipe in pixels, the same as
                // distanceVector.magnitude.
                float distance = Mathf.Sqrt(Mathf.Pow(distanceVector.x, 2) + Mathf.Pow(distanceVector.y, 2));
                
                // Taking Atan of y/x and dropping the sign gives 0 to 90 degrees from horizontal
                // in any direction. A purely vertical swipe makes y/x infinite, so the angle is
                // 90.
                float angle = Mathf.Atan(distanceVector.y/distanceVector.x) * Mathf.Rad2Deg;
                if (angle < 0f)
                {
                	angle *= -1f;
                }
                
                float time = Time.time - startTime;
                float speed = distance/time;
                
                if (distance > minDistance && angle < maxAngle && speed > minSpeed)
                {
                	if (startPosition.x < endPos.x)
                	{
                		if (OnSwipeRight != null)
                		{
                			OnSwipeRight();
                		}
                	}
                	
                	if (startPosition.x > endPos.x)
                	{
                		if (OnSwipeLeft != null)
                		{
                			OnSwipeLeft();
                		}
                	}   
                }
			}
		}
		
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				startPosition = Input.GetTouch(0).position;
				startTime = Time.time;
			}
		}
	}
}
