/*
 * Shows the hero's bless status: heal amount, remaining duration and a heal popup whenever a
 * positive bless change arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarBlessIcon : MonoBehaviour {
	public GameObject go;
	public Text durationText;
	public Text healText;

	public AdventureInfoLabel infoLabel;

	/// <summary>
	/// It subscribes first, then draws the current state, so the icon is right as soon as it is
	/// enabled.
	/// </summary>
	void OnEnable () {
		Player.AdventureAvatar.BlessChanged += BlessChanged;
		Refresh (Player.AdventureAvatar.BlessHeal, Player.AdventureAvatar.BlessDuration);
		infoLabel.Hide ();
	}

	void OnDisable () {
		if (Player.AdventureAvatar != null) {
			Player.AdventureAvatar.BlessChanged -= BlessChanged;
		}
	}

	void Refresh (int heal, int duration) {
		durationText.text = "(" + duration + ")";
		healText.text = "" + heal;

		// The icon is visible only while duration is above 0.
		go.SetActive (duration > 0);
	}

	void BlessChanged (int heal, int duration) {
		Refresh (heal, duration);
		// Changes of zero heal refresh the text without showing a popup.
		if (heal > 0) {
			infoLabel.ShowHeal (heal);
		}
	}
}
