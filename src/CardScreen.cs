/*
 * The main menu's card collection screen. It raises CardScreenFocused whenever the carousel
 * selects its item.
 */
using System;
using UnityEngine;

public class CardScreen : MonoBehaviour
{
	public ItemContainer container;
	public int containerIndex;

	public event Action CardScreenFocused;

	void Awake()
	{
		container.ItemSelectedEvent += ItemSelected;
	}

	void ItemSelected(int index)
	{
		if (index == containerIndex && CardScreenFocused != null)
		{
			CardScreenFocused();
		}
	}
}
