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
			// Sqr is 49, so each second subtracts 0.0049 * 3600: about 0.29 a frame at 60 fps,
			// reaching zero in roughly 24 frames (0.4 s) at any frame rate.
			gameObject.GetComponent<Light>().intensity -= Time.deltaTime * 3600 * Sqr * 0.0001f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
			{
				Destroy(gameObject); 
			}
		}
	}	
}
