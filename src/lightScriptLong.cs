/*
 * Starts the Light at intensity 5 and dims it each frame more slowly than lightScript, destroying
 * the GameObject at zero.
 */
using UnityEngine;

public class lightScriptLong : MonoBehaviour {
	
	private bool Impact;
	public float Sqr;
	
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light>().intensity = 5;
		Sqr = gameObject.GetComponent<Light>().intensity * gameObject.GetComponent<Light>().intensity * (gameObject.GetComponent<Light>().intensity < 0 ? -1 : 1);
	}
	
	void Update () {
		if(Impact == true)
		{
			// Sqr is 25, so each second subtracts 0.00125 * 3600: about 0.075 a frame at 60 fps,
			// reaching zero in roughly 67 frames (1.1 s) at any frame rate.
			gameObject.GetComponent<Light>().intensity -= Time.deltaTime * 3600 * Sqr * 0.00005f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
			{
				Destroy(gameObject); 
			}
		}
	}	
	
}
