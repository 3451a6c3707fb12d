/*
 * Asset holding UI spell records, fetched by array position or by ID.
 */
using UnityEngine;

namespace UnityEngine.UI {
public class UISpellDatabase : ScriptableObject 
{
	public UISpellInfo[]		spells;
	
	public UISpellInfo Get(int index) {
		// A positional lookup, so an index outside the array throws.
		return this.spells[index];
	}
	
	/// <summary>
	/// This returns the first spell whose ID matches, or null.
	/// </summary>
	public UISpellInfo GetByID(int ID)
	{
		for (int i = 0; i <spells.Length; i++)
		{
			if (spells[i].ID == ID)
			{
				return spells[i];
			}
		}
		return null;
	}
}
}
