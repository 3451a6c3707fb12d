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
			// Sqr is 25, so each frame subtracts 0.00125 / deltaTime: about 0.075 at 60 fps,
			// reaching zero in roughly 67 frames.
			gameObject.GetComponent<Light>().intensity -= 1 / Time.deltaTime * Sqr * 0.00005f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
			{
				Destroy(gameObject); 
			}
		}
	}	
	
}
