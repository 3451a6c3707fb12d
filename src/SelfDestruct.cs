/*
 * Destroys its GameObject selfdestruct_in seconds after Start.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
	public float selfdestruct_in = 4;
	
	// Use this for initialization
	void Start () {
		Destroy(this.gameObject,selfdestruct_in);
	}
}
