/*
 * Shows the hero's curse status: damage, remaining duration and a damage popup whenever a positive
 * curse change arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarCurseIcon : MonoBehaviour {
	public GameObject go;
	public Text durationText;
	public Text damageText;

	public AdventureInfoLabel infoLabel;

	void OnEnable () {
		Player.AdventureAvatar.CurseChanged += CurseChanged;
		// It subscribes, then draws the current curse so the icon matches the state on enable.
		Refresh (Player.AdventureAvatar.CurseDamage, Player.AdventureAvatar.CurseDuration);
		infoLabel.Hide ();
	}

	void OnDisable () {
		if (Player.AdventureAvatar != null) {
			Player.AdventureAvatar.CurseChanged -= CurseChanged;
		}
	}

	void Refresh (int dmg, int duration) {
		durationText.text = "(" + duration + ")";
		// A damage of 5 displays as "-5".
		damageText.text = "-" + dmg;
		
		// The icon is shown only while the curse has duration left.
		go.SetActive (duration > 0);
	}

	void CurseChanged (int dmg, int duration) {
		Refresh (dmg, duration);
		if (dmg > 0) {
			infoLabel.ShowDamage (dmg);
		}
	}
}
