using System;
using UnityEngine;
using easy;
using System.Collections.Generic;
using System.Collections;

namespace BrivaVia
{
	public class CodeRedeemer : MonoBehaviour
	{
		public string url = "https://www.gamestudio.example/Lantelin/Codes/codes_DungeonLoot.txt";

		private CodeRedeemer.RedeemableCodeData[] allCodesData;
		private bool redeemedCodesLoaded;
		private bool codeDataLoaded;
		private string codeToCheck;
		private List<int> redeemedCodeVersions = new List<int>();
		private bool initialized;

		public event Action<string> CodeRedeemable;
		public event Action<string, string> CodeNonredeemable;

		public CodeRedeemer.RedeemableCodeData[] AllCodesData
		{
			get
			{
				return allCodesData;
			}

			private set
			{
				allCodesData = value;
			}
		}

		public CodeRedeemer.RedeemableCodeData GetCodeData(string code)
		{
			foreach (RedeemableCodeData rcd in AllCodesData)
			{
				if (code.ToLower().Equals(rcd.code.ToLower()))
					return rcd;
			}
			return null;
		}

		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				redeemedCodesLoaded = false;
				codeDataLoaded = false;
				Load();
			}
		}

		//Check Code///////////////////////////////////////////////////////////////////
		public void CheckCode(string code)
		{
			codeToCheck = code;
			Initialize();
			StartCoroutine(CheckCodeCoroutine());
		}

		private IEnumerator CheckCodeCoroutine()
		{
			WWW www = new WWW(url);
			yield return www;

			if (!string.IsNullOrEmpty(www.text))
			{
				bool success = false;
				object deserializedJSON = JSON.JsonDecode(www.text, ref success);

				if (success)
				{
					Hashtable JSONdataTable = (Hashtable)deserializedJSON;
					ArrayList codesArrayList = (ArrayList)JSONdataTable["Codes"];

					AllCodesData = new CodeRedeemer.RedeemableCodeData[codesArrayList.Count];
					for (int i = 0; i < AllCodesData.Length; i++)
					{
						//Десейриализация
						Hashtable codeHashtable = (Hashtable)codesArrayList[i];

						AllCodesData[i] = new CodeRedeemer.RedeemableCodeData();
						CodeRedeemer.RedeemableCodeData currentCodeData = AllCodesData[i];

						currentCodeData.version = (int)codeHashtable["version"];
						currentCodeData.valid = (bool)codeHashtable["valid"];
						currentCodeData.testMode = (bool)codeHashtable["testMode"];
						currentCodeData.SetTestDevices((ArrayList)codeHashtable["testDevices"]);
						currentCodeData.code = codeHashtable["code"].ToString();
						currentCodeData.description = codeHashtable["description"].ToString();
						currentCodeData.rewardType = (int)codeHashtable["rewardType"];
						currentCodeData.rewardAmount = (int)codeHashtable["rewardAmount"];
						currentCodeData.SetPlatforms((ArrayList)codeHashtable["platforms"]);
					}

					codeDataLoaded = true;
					TryToCheckCodeData(codeToCheck);
				}
				else
				{
					Debug.LogWarning("JSON file can not be parsed! Text: " + www.text);

					//Анулирам Евента
					if (CodeNonredeemable != null)
						CodeNonredeemable(codeToCheck, "Data can not be parsed");
				}
			}
			else
			{
				Debug.LogWarning("Text is null at " + url);

				//Анулирам Евента
				if (CodeNonredeemable != null)
					CodeNonredeemable(codeToCheck, "Null data");
			}
		}

		private void TryToCheckCodeData(string code)
		{
			if (codeDataLoaded && redeemedCodesLoaded)
			{
				CheckCodeData(code);
			}
		}
		
		private void CheckCodeData(string code)
		{
			CodeRedeemer.RedeemableCodeData data = GetCodeData(code);
			if (data != null)
			{
				if (data.valid)
				{
					if (!redeemedCodeVersions.Contains(data.version))
					{
						if (TestModePass(data))
						{
							if (PlatformPass(data))
							{
								if (CodeRedeemable != null)
									CodeRedeemable(code);
							}
							else
							{
								Debug.Log("Code Redeemer: Filtered by Platform");

								if (CodeNonredeemable != null)
									CodeNonredeemable(code, "Not a valid code");
							}
						}
						else
						{
							Debug.Log("Code Redeemer: Filtered by TestMode");

							if (CodeNonredeemable != null)
								CodeNonredeemable(code, "Not a valid code");
						}
					}
					else
					{
						Debug.Log("Code Redeemer: Filtered by version");

						if (CodeNonredeemable != null)
							CodeNonredeemable(code, "Code already redeemed");
					}
				}
				else
				{
					Debug.Log("Code Redeemer: Filtered by validity");

					if (CodeNonredeemable != null)
						CodeNonredeemable(code, "Not a valid code");
				}
			}
			else
			{
				Debug.Log("Code Redeemer: No data found for code: " + code);

				if (CodeNonredeemable != null)
					CodeNonredeemable(code, "Not a valid code");
			}
		}
		
		//PlatformPass
		private bool PlatformPass(CodeRedeemer.RedeemableCodeData data)
		{
			string _platformId = GetPlatformID();
			foreach (var platformId in data.platforms)
			{
				if (_platformId.Equals(platformId))
					return true;
			}

			return false;
		}
		
		private string GetPlatformID()
		{
#if (UNITY_ANDROID && !UNITY_EDITOR) || RPTEST_ANDROID
			return "Android";
#elif (UNITY_IOS || UNITY_IPHONE) && !(UNITY_EDITOR || RPTEST_IOS)
			return "iOS";
#else
			return "Standalone";
#endif
		}

		//TestModePass
		private bool TestModePass(CodeRedeemer.RedeemableCodeData data)
		{
			if (!data.testMode)
				return true;

			return IsThisDeviceTestDevice(data);
		}

		private bool IsThisDeviceTestDevice(CodeRedeemer.RedeemableCodeData data)
		{
			string thisDeviceId = SystemInfo.deviceUniqueIdentifier;
			foreach (var deviceId in data.testDevices)
			{
				if (thisDeviceId.Equals(deviceId))
					return true;
			}

			return false;
		}

		//Set Code Redeemed
		public void SetCodeRedeemed(string code)
		{
			RedeemableCodeData data = GetCodeData(code);
			if (data != null)
			{
				redeemedCodeVersions.Add(data.version);
				Save();
			}
		}

		#region Saver
		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<int>(redeemedCodeVersions, "Social_CodeRedeemer_redeemedCodeVersions");
		}

		private void Load()
		{
			if (Lantelin.Saver.Lantelin.Exists("Social_CodeRedeemer_redeemedCodeVersions"))
			{
				redeemedCodeVersions = Lantelin.Saver.Lantelin.LoadList<int>("Social_CodeRedeemer_redeemedCodeVersions");
			}

			redeemedCodesLoaded = true;
			TryToCheckCodeData(codeToCheck);
		}
		#endregion
		
		public class RedeemableCodeData
		{
			public int version;
			public bool valid;
			public bool testMode;
			public string[] testDevices;
			public string code;
			public string description;
			public int rewardType;
			public int rewardAmount;
			public string[] platforms;

			public void SetTestDevices(ArrayList testDevicesArrayList)
			{
				testDevices = new string[testDevicesArrayList.Count];
				for (int i = 0; i < testDevicesArrayList.Count; i++)
				{
					testDevices[i] = testDevicesArrayList[i].ToString();
				}
			}

			public void SetPlatforms(ArrayList platformsArrayList)
			{
				platforms = new string[platformsArrayList.Count];
				for (int i = 0; i < platformsArrayList.Count; i++)
				{
					platforms[i] = platformsArrayList[i].ToString();
				}
			}
		}
	}
}
