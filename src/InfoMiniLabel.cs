/*
 * Spawns a pooled popup label with the given text and color, then plays its "Show" animation under
 * a parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoMiniLabel : MonoBehaviour {

	public static int poolID = 9518;

	public Text text;
	public Animator anim;

	public static void Show (string textToShow, Color color, Transform parent) {
		InfoMiniLabel label = FastPoolManager.GetPool (poolID).FastInstantiate<InfoMiniLabel> ();
		label.ShowMe (textToShow, color);
		// The text is set before reparenting, with false keeping the label's local position, scale
		// and rotation.
		label.transform.SetParent (parent, false);
	}

	private void ShowMe (string textToShow, Color color) {
		text.text = textToShow;
		text.color = color;
		anim.Play ("Show");
	}

}
