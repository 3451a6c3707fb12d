/*
 * Asset holding UI talent records, fetched by array position or by ID.
 */
using UnityEngine;

namespace UnityEngine.UI {
public class UITalentDatabase : ScriptableObject 
{
	public UITalentInfo[]		talents;
	
	public UITalentInfo Get(int index) {
		// A positional lookup, so an index outside the array throws.
		return this.talents[index];
	}
	
	/// <summary>
	/// This returns the first talent whose ID matches, or null.
	/// </summary>
	public UITalentInfo GetByID(int ID)
	{
		for (int i = 0; i <talents.Length; i++)
		{
			if (talents[i].ID == ID)
			{
				return talents[i];
			}
		}
		return null;
	}
}
}
