/*
 * Slides a container of child items so the selected item sits at its origin, one item at a time.
 * Next, Previous and GoToItem pick a target index, send ItemContainer_Selected to that item and
 * raise ItemSelectedEvent. They then enable the component so Update eases localPosition toward the
 * target and disables itself when done.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemContainer : MonoBehaviour
{
	public event System.Action<int> ItemSelectedEvent;

	public List<Transform> items;
	public int currectlySelectedIndex;

	private Vector3 fromVector;
	private Vector3 toVector;
	private Transform myTr;
	private bool initialized = false;

	public bool canCycle;
	public EaserEase easeType = EaserEase.EaseOutCirc;
	public float speed = 1.0f;
	private float t;

	private void Initialize()
	{
		if (!initialized)
		{
			initialized = true;
			myTr = transform;
			// Stays disabled until GoToItem starts a move, so Update never runs without a target.
			enabled = false;
			if (items != null && items.Count > 0)
			{
				//Clamp the startingIndex
				currectlySelectedIndex = Mathf.Clamp(currectlySelectedIndex, 0, (items.Count - 1));
				if (items[currectlySelectedIndex] != null)
				{
					//Send the message to inform the item it has been selected
					items[currectlySelectedIndex].gameObject.SendMessage("ItemContainer_Selected", SendMessageOptions.DontRequireReceiver);
					//Inform any subscriber
					if (ItemSelectedEvent != null)
					{
						ItemSelectedEvent(currectlySelectedIndex);
					}
				}
			}
		}
	}
	
	private void Start()
	{
		Initialize();
	}
	
	public void Next()
	{
		GoToItem(currectlySelectedIndex + 1);
	}

	public void Previous()
	{
		GoToItem(currectlySelectedIndex - 1);
	}

	public void GoToItem(int index)
	{
		Initialize();

		if (index >= 0 && index < items.Count && index != currectlySelectedIndex)
		{
			Transform to = items[index];
		    
			fromVector = myTr.localPosition;
			// Negating the item's local position brings that child to the parent's origin when the
			// container is not rotated or scaled.
			toVector = -to.localPosition;
			t = 0;
			enabled = true;
			currectlySelectedIndex = index;
            
			//Send the message to inform the item it has been selected
			to.gameObject.SendMessage("ItemContainer_Selected", SendMessageOptions.DontRequireReceiver);
			//Inform any subscriber
			if (ItemSelectedEvent != null)
			{
				ItemSelectedEvent(currectlySelectedIndex);
			}
		}
		else if (canCycle)
		{
			// With cycling on, stepping past either end wraps: -1 goes to the last item, and Count
			// goes to item 0.
			if (index < 0)
			{
				GoToItem(items.Count - 1);
			}
			else if (index >= items.Count)
			{
				GoToItem(0);
			}
		}
	}

	private void Update ()
	{
		// With speed 2, t reaches 1 after half a second. t is then clamped and the position
		// snapped to toVector, so the move ends exactly on target.
		t += Time.deltaTime * speed;
		myTr.localPosition = Easer.EaseVector3(easeType, fromVector, toVector, t);
		if (t >= 1)
		{
			t = 1;
			myTr.localPosition = toVector;
			enabled = false;
		}
	}
}
