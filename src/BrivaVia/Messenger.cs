/*
 * Downloads a JSON message description, parses it into MessageData and raises NewMessageDetected
 * or NoMessageDetected. CheckNewMessage first runs Initialize, which loads the last resolved
 * version, then starts a coroutine that fetches messageUrl. The filters run only once both the
 * stored version and the parsed data are ready, whichever arrives last. A message passes when it
 * is valid, newer than the stored version, allowed for this device in test mode and listed for
 * this platform. SetCurrentMessageAsResolved stores its version so it is filtered out on later
 * checks.
 */
using UnityEngine;
using System.Collections;
using easy;
using System;

namespace BrivaVia
{
	public class Messenger : MonoBehaviour {
	
		public string messageUrl = "https://www.studio.example/Messaging/message_all.txt";
		
		private MessageData data;
		
		private bool messageDataLoaded = false;
		private bool lastResolvedVersionLoaded = false;
		
		/// <summary>
		/// Stays 0 when nothing was saved, so a message needs version 1 or more to pass the version
		/// filter.
		/// </summary>
		private int lastResolvedVersion;
		
		public event Action<Messenger> NewMessageDetected;
		public event Action NoMessageDetected;

		private bool initialized = false;
		
		public MessageData Data{
			get{ return data;}
			private set{data = value;}
		}
		
		/// <summary>
		/// Reading runs Initialize so the saved value is in place before any comparison; writing
		/// persists it at once through Save.
		/// </summary>
		private int LastResolvedVersion{ 
			get{
				this.Initialize ();
				return lastResolvedVersion;
			}
			set{ 
				lastResolvedVersion = value;
				Save ();
			}
		}

		private void Initialize(){
			if (!this.initialized) {
				this.initialized = true;
				this.lastResolvedVersionLoaded = false;
				this.messageDataLoaded = false;
				Load ();
			}
		}
		
		public void CheckNewMessage(){
			this.Initialize ();
			StartCoroutine (CheckNewMessageCoroutine ());
		}
		
		/// <summary>
		/// The Hashtable indexer gives null for a missing key, so a missing key or a value of
		/// another type makes a cast or ToString throw and ends the coroutine without raising
		/// either event.
		/// </summary>
		private IEnumerator CheckNewMessageCoroutine(){
			WWW www = new WWW (messageUrl);
			
			yield return www;
			
			if (!string.IsNullOrEmpty (www.text)) {
				bool success = false;
				object decoded = JSON.JsonDecode (www.text, ref success);
				
				if (success) {
					
					Hashtable hash = (Hashtable)decoded;
					
					Data = new MessageData ();
					
					Data.version = (int)hash ["version"];
					Data.valid = (bool)hash ["valid"];
					Data.testMode = (bool)hash ["testMode"];
					Data.SetTestDevices ((ArrayList)hash ["testDevices"]);
					Data.subject = hash ["subject"].ToString ();
					Data.body = hash ["body"].ToString ();
					Data.useReward = (bool)hash ["useReward"];
					Data.rewardTier = (int)hash ["rewardTier"];
					Data.useLink = (bool)hash["useLink"];
					Data.link_title = hash["link_title"].ToString();
					Data.link_iOS = hash["link_iOS"].ToString();
					Data.link_GooglePlay = hash["link_GooglePlay"].ToString();
					Data.link_other = hash["link_other"].ToString();
					Data.SetPlatforms((ArrayList)hash["platforms"]);
					
					//Detect if the data is new
					messageDataLoaded = true;
					// Load has already set its flag inside Initialize, so in the usual order this
					// call is the one that runs CheckMessageData.
					TryToCheckMessageData ();
				} else {
					Debug.LogWarning ("JSON file can not be parsed! Text: " + www.text);
					if (this.NoMessageDetected != null) {
						this.NoMessageDetected ();
					}
				}
			} else {
				Debug.LogWarning ("Text is null at " + messageUrl);
				if (this.NoMessageDetected != null) {
					this.NoMessageDetected ();
				}
			}
		}
		
		private void TryToCheckMessageData(){
			if (messageDataLoaded && lastResolvedVersionLoaded) {
				CheckMessageData ();
			} else {
				
			}
		}
		
		/// <summary>
		/// The order is validity, version, test mode, then platform, and the first failure logs its
		/// reason and raises NoMessageDetected. Example: stored version 3 with downloaded version 4
		/// passes the version step, while downloaded version 3 stops there.
		/// </summary>
		private void CheckMessageData(){
			if (Data.valid) {
				
				if(LastResolvedVersion < Data.version){
					
					if(TestModePass()){
						if(PlatformPass ()){
							if (this.NewMessageDetected != null) {
								this.NewMessageDetected (this);
							}
						}else{
							Debug.Log("Messanger: Filtered by Platform");
							if (this.NoMessageDetected != null) {
								this.NoMessageDetected ();
							}
						}
					}else{
						Debug.Log("Messanger: Filtered by TestMode");
						if (this.NoMessageDetected != null) {
							this.NoMessageDetected ();
						}
					}
					
				}else{
					Debug.Log("Messanger: Filtered by version");
					if (this.NoMessageDetected != null) {
						this.NoMessageDetected ();
					}
				}
				
			} else {
				Debug.Log("Messanger: Filtered by validity");
				if (this.NoMessageDetected != null) {
					this.NoMessageDetected ();
				}
			}
		}
		
		private bool PlatformPass(){
			string platformID = GetPlatformID ();
			
			foreach (string id in Data.platforms) {
				if (platformID.Equals(id)){
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// This always reports the fixed string "Android", so only payloads listing exactly that
		/// string pass PlatformPass.
		/// </summary>
		private string GetPlatformID(){
			return "Android";
		}
		
		private bool TestModePass(){
			if (!Data.testMode) {
				return true;
			} else {
				return IsThisDeviceTestDevice();
			}
		}
		
		private bool IsThisDeviceTestDevice(){
			string deviceID = SystemInfo.deviceUniqueIdentifier;
			
			foreach (string id in Data.testDevices) {
				if(deviceID.Equals(id)){
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// This needs Data from a completed download. After it runs, this message and any with an
		/// equal or lower version are filtered.
		/// </summary>
		public void SetCurrentMessageAsResolved(){
			LastResolvedVersion = Data.version;
		}
		
		public void OpenMessageLink(){
			if (!string.IsNullOrEmpty (GetMessageLink ())) {
				Application.OpenURL (GetMessageLink ());
			}
		}
		
		private string GetMessageLink(){
			return Data.link_GooglePlay;
		}

		private void Save(){
			// The key includes the GameObject name, so differently named Messenger objects keep
			// separate versions.
			Lantelin.Saver.Lantelin.Save (lastResolvedVersion, "Social.Messanger." + gameObject.name + ".lastResolvedVersion");
		}
		
		private void Load(){
			
			string tag = "Social.Messanger." + gameObject.name + ".lastResolvedVersion";
			
			if (Lantelin.Saver.Lantelin.Exists (tag)) {
				lastResolvedVersion = Lantelin.Saver.Lantelin.Load<int>(tag);
			}
			
			lastResolvedVersionLoaded = true;
			Debug.Log ("lastResolvedVersionLoaded");
			TryToCheckMessageData ();
		}
		
		public class MessageData{
			public int version;
			public bool valid;
			public bool testMode;
			public string[] testDevices;
			public string subject;
			public string body;
			public bool useReward;
			public int rewardTier;
			public bool useLink;
			public string link_title;
			public string link_iOS;
			public string link_GooglePlay;
			public string link_other;
			public string[] platforms;
			
			public MessageData(){
				
			}
			
			/// <summary>
			/// This copies each element's ToString into a new array, and a null list throws.
			/// </summary>
			public void SetTestDevices(ArrayList testDevicesArrayList){
				testDevices = new string[testDevicesArrayList.Count];
				for(int i = 0; i < testDevicesArrayList.Count; ++i){
					testDevices[i] = testDevicesArrayList[i].ToString();
				}
			}
			
			public void SetPlatforms(ArrayList platformsArrayList){
				platforms = new string[platformsArrayList.Count];
				for(int i = 0; i < platformsArrayList.Count; ++i){
					platforms[i] = platformsArrayList[i].ToString();
				}
			}
		}
	}
}
