/*
 * Follows the same download-and-filter flow as Messenger for a new-game announcement. CheckNewGame
 * loads the stored version via Initialize, then fetches masterUrl and parses it into NewGameData.
 * Once both inputs are ready, CheckNewGameDataCoroutine filters by validity, version, game ID,
 * test mode and platform, and raises NoGameDetected at the first failure. For a passing entry the
 * icon is downloaded into Data.iconTexture before NewGameDetected is raised, so listeners can use
 * the texture. SetCurrentNewGameAsResolved persists the version so this entry is filtered later.
 */
using UnityEngine;
using System.Collections;
using easy;
using System;

namespace BrivaVia
{
	public class NewGame : MonoBehaviour {
	
		/// <summary>
		/// A payload whose gameID equals this value is filtered out, so the running game is not
		/// announced to itself.
		/// </summary>
		public string gameID = "DL";
		
		public string masterUrl = "https://www.studio.example/NewGame/master.txt";
	
		private NewGameData data;
		
		private bool newGameDataLoaded = false;
		private bool lastResolvedVersionLoaded = false;
		
		private int lastResolvedVersion;
		
		public event Action NewGameDetected;
		public event Action NoGameDetected;
		
		/// <summary>
		/// This is the icon address from the payload; it is kept outside NewGameData and read only
		/// after every filter passes.
		/// </summary>
		private string iconPath;

		private bool initialized = false;

		public NewGameData Data{
			get{ return data;}
			private set{data = value;}
		}
		
		private int LastResolvedVersion{ 
			get{
				this.Initialize();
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
				this.newGameDataLoaded = false;
				Load ();
			}
		}

		public void CheckNewGame(){
			this.Initialize ();
			StartCoroutine (CheckNewGameCoroutine ());
		}

		/// <summary>
		/// A missing key or a value of another type makes a cast or ToString throw, which ends the
		/// coroutine without raising either event.
		/// </summary>
		private IEnumerator CheckNewGameCoroutine(){
			WWW www = new WWW(masterUrl);
			
			yield return www;
			
			if (!string.IsNullOrEmpty(www.text)) {
				bool success = false;
				object decoded = JSON.JsonDecode (www.text, ref success);
				
				if (success){
					
					Hashtable hash = (Hashtable) decoded;
					
					Data = new NewGameData();
					
					Data.version = (int)hash["version"];
					Data.valid = (bool)hash["valid"];
					Data.testMode = (bool)hash["testMode"];
					Data.SetTestDevices((ArrayList)hash["testDevices"]);
					Data.gameID = hash["gameID"].ToString();
					Data.name = hash["name"].ToString();
					Data.description = hash["description"].ToString();
					Data.link_title = hash["link_title"].ToString();
					Data.link_iOS = hash["link_iOS"].ToString();
					Data.link_GooglePlay = hash["link_GooglePlay"].ToString();
					Data.link_other = hash["link_other"].ToString();
					Data.useReward = (bool)hash["useReward"];
					Data.rewardTier = (int)hash["rewardTier"];
					Data.SetPlatforms((ArrayList)hash["platforms"]);

					iconPath = hash["icon"].ToString();

					newGameDataLoaded = true;
					TryToCheckNewGameData();
					
				}else{
					Debug.LogWarning("JSON file can not be parsed! Text: " + www.text);
					if(this.NoGameDetected != null){
						this.NoGameDetected();
					}
				}
				
			}else{
				Debug.LogWarning("Text is null at " + masterUrl);
				if(this.NoGameDetected != null){
					this.NoGameDetected();
				}
			}
		}
		
		/// <summary>
		/// This is a coroutine because the passing path waits on the icon download. While one input
		/// is still missing nothing happens, and the other input's arrival retries.
		/// </summary>
		private void TryToCheckNewGameData(){
			
			if (newGameDataLoaded && lastResolvedVersionLoaded) {
				StartCoroutine (CheckNewGameDataCoroutine ());
			} else {
				
			}
		}
		
		private IEnumerator CheckNewGameDataCoroutine(){
			
			if(Data.valid){
				// With no saved value the stored version is 0, so payload version 1 or higher
				// passes; a stored 5 needs 6 or more.
				if(LastResolvedVersion < Data.version){
					// This is an exact, case-sensitive comparison against this component's gameID.
					if(!gameID.Equals (Data.gameID)){
						if(TestModePass()){
							if(PlatformPass ()){
								
								// The icon is fetched only after every filter passes, so
								// NewGameDetected listeners can build a sprite from iconTexture.
								WWW wwwIcon = new WWW(iconPath);
								yield return wwwIcon;
								Data.iconTexture = wwwIcon.texture;
								
								if(this.NewGameDetected != null){
									this.NewGameDetected();
								}
							}else{
								Debug.Log("NewGame: Filtered by Platform");
								if(this.NoGameDetected != null){
									this.NoGameDetected();
								}
							}
						}else{
							Debug.Log("NewGame: Filtered by TestMode");
							if(this.NoGameDetected != null){
								this.NoGameDetected();
							}
						}
					}else{
						Debug.Log("NewGame: Filtered by GameID");
						if(this.NoGameDetected != null){
							this.NoGameDetected();
						}
					}
				}else{
					Debug.Log("NewGame: Filtered by version");
					if(this.NoGameDetected != null){
						this.NoGameDetected();
					}
				}
			}else{
				Debug.Log("NewGame: Filtered by validity");
				if(this.NoGameDetected != null){
					this.NoGameDetected();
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
		/// This always reports "Android", so a payload must list exactly that string.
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
		/// This needs Data from a completed download, and the property setter saves the value
		/// immediately.
		/// </summary>
		public void SetCurrentNewGameAsResolved(){
			LastResolvedVersion = Data.version;
		}
		
		public void OpenNewGameLink(){
			if (!string.IsNullOrEmpty (GetNewGameLink ())) {
				Application.OpenURL (GetNewGameLink ());
			}
		}
		
		/// <summary>
		/// Only link_GooglePlay is used, and an empty value makes OpenNewGameLink do nothing.
		/// </summary>
		private string GetNewGameLink(){
			return Data.link_GooglePlay;
		}

		private void Save(){
			// Unlike Messenger, the key is fixed, so every NewGame component reads and writes the
			// same stored version.
			Lantelin.Saver.Lantelin.Save<int>(lastResolvedVersion, "Social.NewGame.lastResolvedVersion");
		}
		
		/// <summary>
		/// The version is marked loaded even when nothing is stored, and the check is retried in
		/// case the payload arrived first.
		/// </summary>
		private void Load(){
			if(Lantelin.Saver.Lantelin.Exists("Social.NewGame.lastResolvedVersion")){
				lastResolvedVersion = Lantelin.Saver.Lantelin.Load<int>("Social.NewGame.lastResolvedVersion");
			}
			
			lastResolvedVersionLoaded = true;
			TryToCheckNewGameData ();
		}
		
		public class NewGameData{
			public int version;
			public bool valid;
			public bool testMode;
			public string[] testDevices;
			public string gameID;
			public string name;
			public string description;
			public string link_title;
			public string link_iOS;
			public string link_GooglePlay;
			public string link_other;
			public Texture2D iconTexture;
			public bool useReward;
			public int rewardTier;
			public string[] platforms;
			
			public NewGameData(){
				
			}
			
			/// <summary>
			/// This builds a string array from each element's ToString, and a null list throws.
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
