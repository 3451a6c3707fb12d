/*
 * Plays a pooled crit popup with its animation and sound under a given transform.
 */
using UnityEngine;

public class CritMiniLabel : MonoBehaviour {

	public static int poolID = 4659;

	public Animator anim;
	public AudioSource audio;

	public static void Show (Transform parent) {
		CritMiniLabel label = FastPoolManager.GetPool (poolID).FastInstantiate<CritMiniLabel> ();
		label.ShowMe ();
		// Passing false keeps the pooled label's local layout relative to its new parent.
		label.transform.SetParent (parent, false);
	}

	private void ShowMe () {
		anim.Play ("Show");
		audio.Play ();
	}

}
