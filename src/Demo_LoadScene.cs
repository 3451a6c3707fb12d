/*
 * Loads the named scene when LoadScene is called, for example from a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Demo_LoadScene : MonoBehaviour {

	public string scene;

    public void LoadScene() {
		// A null or empty name does nothing.
		if (!string.IsNullOrEmpty(scene)) {
			SceneManager.LoadScene (scene);
		}
    }
    	
}
