/*
 * Keeps a toggle and an ItemContainer in sync in both directions. When the container selects an
 * item, the toggle turns on only if the index equals containerIndex. When the toggle turns on, the
 * container moves to that index, and every attached tween plays forward when on and backward when
 * off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TabButton : MonoBehaviour {
	public ItemContainer container;
	public int containerIndex; //must match corresponding card slot index
	public Toggle toggle;
	public DOTweenAnimation[] animations;

	void Awake () {
		container.ItemSelectedEvent += ItemSelected;
	}

	void ItemSelected (int index) {
		// Every tab hears every selection, so exactly the matching tab ends up on.
		toggle.isOn = index == containerIndex;
	}

	public void ValueChanged (bool isOn) {
		if (isOn){
			container.GoToItem (containerIndex);
		}

		PlayAnimations (isOn);
	}

	void PlayAnimations (bool forward) {
		for (int i = 0; i < animations.Length; i++) {
			if (forward) {
				animations [i].DOPlayForward ();
			} else {
				animations [i].DOPlayBackwards ();
			}
		}
	}
}
