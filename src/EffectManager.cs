/*
 * Manages a pool of effect icon slots. Start marks every slot free, and GetEffectSpot claims the
 * lowest free index or returns -1 when none is free. Callers show a slot, set its image and
 * countdown by index, and later hide and return it. Start must run before any slot is claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectManager : MonoBehaviour
{
	public GameObject[] effectGOs;
	public Text[] effectDurationTexts;
	public Image[] effectImages;

	bool[] availableEffectSpots;

	void Start()
	{
		availableEffectSpots = new bool[effectGOs.Length];
		for (int i = 0; i < availableEffectSpots.Length; i++) {
			availableEffectSpots [i] = true;
		}
	}

	int GetAvailableSpotIndex()
	{
		for (int i = 0; i < availableEffectSpots.Length; i++) {
			if (availableEffectSpots [i]) {
				return i;
			}
		}
		return -1;
	}

	public int GetEffectSpot()
	{
		int spotIndex = GetAvailableSpotIndex ();
		if (spotIndex >= 0) {
			availableEffectSpots [spotIndex] = false;
			return spotIndex;
		}
		return -1;
	}

	public void ReturnEffectSpot(int index)
	{
		availableEffectSpots [index] = true;
	}

	public void ShowEffectSpot(int index)
	{
		effectGOs [index].SetActive (true);
	}

	public void HideEffectSpot(int index)
	{
		effectGOs [index].SetActive (false);
	}

	public void SetEffectImage(Sprite sprite, int index)
	{
		effectImages [index].sprite = sprite;
	}

	public void SetEffectSeconds(float seconds, int index)
	{
		// Rounds up, so 0.2 s shows "1" and "0" appears only at zero or below.
		effectDurationTexts [index].text = "" + Mathf.CeilToInt (seconds);
	}


}
