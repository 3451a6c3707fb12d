/*
 * Keeps which tutorial step the player is on, saved through Saver.Game.
 */
using UnityEngine;
using static BrivaVia.Lantelin;

public class TutorialManager : MonoBehaviour
{
	private static TutorialManager instance = null;

	public static TutorialManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<TutorialManager>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void SetNextTutorialStep(int tutorialStep)
	{
		Saver.Game.Save(tutorialStep, "Tutorial_Step");
	}
}
