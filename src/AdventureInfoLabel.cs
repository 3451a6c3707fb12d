/*
 * Shows a floating number: heals in green with a plus, damage in red with a minus, each restarting
 * the Show animation from its first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdventureInfoLabel : MonoBehaviour {

	public Text text;
	public Animator anim;

	public void Hide () {
		gameObject.SetActive (false);
	}

	public void ShowHeal (int amount) {
		Show ("+" + amount, Color.green);
	}

	public void ShowDamage (int amount) {
		Show ("-" + amount, Color.red);
	}

	private void Show (string textToShow, Color color) {
		gameObject.SetActive (true);
		text.text = textToShow;
		text.color = color;
		anim.Play ("Show", -1, 0f);
	}

}
