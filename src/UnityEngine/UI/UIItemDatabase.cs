/*
 * Asset holding UI item records, fetched by position or by ID.
 */
using UnityEngine;

namespace UnityEngine.UI {
public class UIItemDatabase : ScriptableObject 
{
	public UIItemInfo[]		items;
	
	public UIItemInfo Get(int index) {
		// The index is positional, and an out-of-range value throws.
		return this.items[index];
	}
	
	/// <summary>
	/// This returns the first item with a matching ID, or null.
	/// </summary>
	public UIItemInfo GetByID(int ID)
	{
		for (int i = 0; i <items.Length; i++)
		{
			if (items[i].ID == ID)
			{
				return items[i];
			}
		}
		return null;
	}
}
}
