/*
 * Sets the Light to intensity 7, lowers it every frame, and destroys the GameObject once it
 * reaches zero.
 */
using UnityEngine;

public class lightScript : MonoBehaviour {

	private bool Impact;
	public float Sqr;
	
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light>().intensity = 7;
		Sqr = gameObject.GetComponent<Light>().intensity * gameObject.GetComponent<Light>().intensity * (gameObject.GetComponent<Light>().intensity < 0 ? -1 : 1);
	}
	
	void Update () {
		if(Impact == true)
		{
			// Sqr is 49, so each frame subtracts 0.0049 / deltaTime: about 0.29 at 60 fps,
			// reaching zero in roughly 24 frames.
			gameObject.GetComponent<Light>().intensity -= 1 / Time.deltaTime * Sqr * 0.0001f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
			{
				Destroy(gameObject); 
			}
		}
	}	
}
