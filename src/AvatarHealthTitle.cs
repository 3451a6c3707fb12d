/*
 * Displays the hero's health and pops a green "+n" label when health rises.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarHealthTitle : MonoBehaviour {
	public Text label;

	void OnEnable () {
		Player.AdventureAvatar.HealthChanged += Refresh;
		// Passing Health as both values draws the text on enable without triggering a popup.
		Refresh (Player.AdventureAvatar.Health, Player.AdventureAvatar.Health);
	}

	void OnDisable () {
		if (Player.AdventureAvatar != null) {
			Player.AdventureAvatar.HealthChanged -= Refresh;
		}
	}

	void Refresh (int oldValue, int health) {
		label.text = "" + health;
		// Only increases pop a label, so going from 10 to 14 shows "+4". Decreases just update the
		// number.
		if (oldValue < health) {
			InfoMiniLabel.Show ("+"+(health-oldValue), Color.green, transform);
		}
	}
}
