/*
 * Watches Unity's log for errors and exceptions. The first one whose message and stack trace
 * contain none of the expectedErrors strings adds a high-depth camera, shows a countdown with the
 * error on the GUIText, then quits the application. OnEnable subscribes the log handler and
 * OnDisable unsubscribes it. errorCamCreated lets only that first unexpected error start the
 * countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(GUIText))]
public class ApplicationKiller : MonoBehaviour {
	
	private GUIText gText;
	private GUIText GText {
		get {
			if(gText == null){
				gText = GetComponent<GUIText>();
			}
			return gText;
		}
	}
	
	public int killAppDelay = 10;
	public string text = "Game became unstable. Restarting game in: ";
	public string[] expectedErrors;
	
	void OnEnable() {
        Application.logMessageReceived += HandleLog;
        GText.enabled = false;
    }
    
    void OnDisable() {
        Application.logMessageReceived -= HandleLog;
    }
    
    void HandleLog(string logString, string stackTrace, LogType type) {
        if (type == LogType.Exception || type == LogType.Error) {
        	ProcessLog(logString, stackTrace);
        }
    }
    
    void ProcessLog(string logString, string stackTrace){
    	if(!errorCamCreated && IsUnexpectedError(logString, stackTrace)){
    		CreateErrorCam();
    		StartCoroutine(KillApp(killAppDelay, logString+"\n"+stackTrace));
    	}
    }
    
    /// <summary>
    /// Any expected substring found in either text makes the error expected; with no entries every
    /// error counts as unexpected.
    /// </summary>
    bool IsUnexpectedError(string logString, string stackTrace){
    	foreach(string err in expectedErrors){
    		if(logString.Contains(err) || stackTrace.Contains(err)){
    			return false;
    		}
    	}
    	return true;
    }
    
    private bool errorCamCreated = false;
    void CreateErrorCam(){
    	if(!errorCamCreated){
    		errorCamCreated = true;
    		GameObject camOBJ = new GameObject("ErrorCam", typeof(Camera), typeof(GUILayer));
    		camOBJ.transform.position = Vector3.zero;
    		camOBJ.GetComponent<Camera>().depth = 100;
    		camOBJ.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
    	}
    }
	
	IEnumerator KillApp(int delay, string error){
		GText.enabled = true;
		// With delay 10 the text shows 10 down to 1, one second apart, then 0 just before
		// quitting.
		while(delay > 0){
			GText.text = text + delay + "\n\n" + error;
			yield return new WaitForSeconds(1);
			delay--;
		}
		GText.text = text + delay + "\n\n" + error;
		Debug.Log("ApplicationKiller: Quitting the application");
		Application.Quit();
	}
}
