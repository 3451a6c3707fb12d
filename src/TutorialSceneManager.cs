/*
 * Records a finished tutorial step by moving TutorialManager on to the next step, so 2 sets 3.
 */
using UnityEngine;

public class TutorialSceneManager : MonoBehaviour {

	public void SaveTutorialDone (int tutorialStep) {
		TutorialManager.Instance.SetNextTutorialStep (tutorialStep+1);
	}

}
