/*
 * Downloads one JSON text and fills a CustomDataData with four typed arrays. Callers use
 * CallActionAfterLoad to receive the result once the download has finished: they get the data, or
 * null when the text was empty or could not be parsed. Loading starts lazily on the first Start
 * call or the first property access. Callbacks that arrive while loading is in progress are queued
 * and run when the coroutine ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using easy;
using System.Collections;

namespace BrivaVia
{
	public class CustomData : MonoBehaviour
	{
		public string customDataUrl = "https://www.gamestudio.example/Lantelin/CustomData/customData_DungeonLoot.txt";

		private CustomData.CustomDataData data;
		/// <summary>
		/// Starts true, so a callback registered before the coroutine has run is queued rather than
		/// answered with null.
		/// </summary>
		private bool loadingCustomData = true;
		private bool isReady;
		private List<Action<CustomData.CustomDataData>> actionsAfterLoad = new List<Action<CustomData.CustomDataData>>();
		private bool initialized;

		public CustomData.CustomDataData Data
		{
			get
			{
				return data;
			}

			private set
			{
				data = value;
			}
		}

		private bool LoadingCustomData
		{
			get
			{
				// Initialize sets IsReady, which calls back into Initialize; the initialized flag
				// is set first, so that nested call returns at once.
				Initialize();

				return loadingCustomData;
			}

			set
			{
				Initialize();

				loadingCustomData = value;
			}
		}

		public bool IsReady
		{
			get
			{
				Initialize();

				return isReady;
			}

			private set
			{
				Initialize();

				isReady = value;
			}
		}
		
		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				// Ensures IsReady stays false until a download has parsed successfully.
				IsReady = false;
				LoadCustomData();
			}
		}

		private void Start()
		{
			Initialize();
		}

		//Custom Data
		private void LoadCustomData()
		{
			StartCoroutine(LoadCustomDataCoroutine());
		}

		private IEnumerator LoadCustomDataCoroutine()
		{
			LoadingCustomData = true;

			WWW www = new WWW(customDataUrl);
			yield return www;

			if (!string.IsNullOrEmpty(www.text))
			{
				bool success = false;
				object deserializedJSON = JSON.JsonDecode(www.text, ref success);

				if (success)
				{
					//Десейриализация на Данните
					Hashtable dataHashtable = (Hashtable)deserializedJSON;
					Data = new CustomData.CustomDataData();
					Data.SetCustomBools((ArrayList)dataHashtable["customBools"]);
					Data.SetCustomInts((ArrayList)dataHashtable["customInts"]);
					Data.SetCustomFloats((ArrayList)dataHashtable["customFloats"]);
					Data.SetCustomStrings((ArrayList)dataHashtable["customStrings"]);
					IsReady = true;
				}
				else
				{
					Debug.LogWarning("JSON file can not be parsed! Text: " + www.text);
				}
			}
			else
			{
				Debug.LogWarning("Text is null at " + customDataUrl);
			}

			// Cleared whether parsing succeeded or failed, so later CallActionAfterLoad calls are
			// answered immediately.
			LoadingCustomData = false;

			//Обхождам всички подадени Actions
			foreach (var action in actionsAfterLoad)
				CallActionAfterLoad(action);

			//След като всички вече са изпълнени, ги нулирам
			actionsAfterLoad.Clear();
		}

		/// <summary>
		/// Queues the action while loading, otherwise calls it at once with Data when the load
		/// succeeded and with null when it did not.
		/// </summary>
		public void CallActionAfterLoad(Action<CustomData.CustomDataData> action)
		{
			Initialize();

			//Ако се зарежда се записва за после
			if (LoadingCustomData)
			{
				actionsAfterLoad.Add(action);
			}
			else
			{
				if (IsReady)
				{
					action(Data);
				}
				else
				{
					action(null);
				}
			}
		}

		public class CustomDataData
		{
			/// <summary>
			/// The arrays start empty rather than null, so readers can take Length before any
			/// setter runs.
			/// </summary>
			public bool[] custom_bools = new bool[0];
			public int[] custom_ints = new int[0];
			public float[] custom_floats = new float[0];
			public string[] custom_strings = new string[0];

			public void SetCustomBools(ArrayList dataList)
			{
				custom_bools = new bool[dataList.Count];
				for (int i = 0; i < dataList.Count; i++)
				{
					// Each element is parsed from its string form; bool.Parse throws
					// FormatException on text it cannot read.
					custom_bools[i] = bool.Parse(dataList[i].ToString());
				}
			}

			public void SetCustomInts(ArrayList dataList)
			{
				custom_ints = new int[dataList.Count];
				for (int i = 0; i < dataList.Count; i++)
				{
					custom_ints[i] = int.Parse(dataList[i].ToString());
				}
			}

			public void SetCustomFloats(ArrayList dataList)
			{
				custom_floats = new float[dataList.Count];
				for (int i = 0; i < dataList.Count; i++)
				{
					custom_floats[i] = float.Parse(dataList[i].ToString());
				}
			}

			public void SetCustomStrings(ArrayList dataList)
			{
				custom_strings = new string[dataList.Count];
				for (int i = 0; i < dataList.Count; i++)
				{
					custom_strings[i] = dataList[i].ToString();
				}
			}
		}
	}
}
