/*
 * UI that any screen may open on top of everything, reached through static accessors as
 * Lantelin's managers are.
 */
using UnityEngine;

public class ImmortalUI : MonoBehaviour
{
	public EncounterCardDescription encounterCardDescription;

	private static ImmortalUI instance = null;

	private static ImmortalUI Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<ImmortalUI>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public static EncounterCardDescription EncounterCardDescription
	{
		get
		{
			return Instance.encounterCardDescription;
		}
	}
}
