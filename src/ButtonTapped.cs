/*
 * Forwards the two button-tap sounds to AudioManager so UI events can call them.
 */
using UnityEngine;

public class ButtonTapped : MonoBehaviour {

	public void Tapped () {
		AudioManager.Instance.PlayButtonTapped ();
	}

    public void TappedLight()
    {
        AudioManager.Instance.PlayButtonTappedLight();
    }
}
