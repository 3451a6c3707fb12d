/*
 * Spins the object each frame by the three per-axis speeds, in degrees per second.
 */
using UnityEngine;

public class KunaiRotation : MonoBehaviour {

	public float xSpeed;
	public float ySpeed;
	public float zSpeed;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.Rotate(xSpeed*Time.deltaTime,ySpeed*Time.deltaTime,zSpeed*Time.deltaTime);
	}
}
