/*
 * Implements the saver contract on Unity PlayerPrefs, prefixing each key with saveTag and an
 * underscore. int, float and string use the matching PlayerPrefs calls, and bool is stored as an
 * int 1 or 0. Lists and dictionaries are split into several keys plus a bool marker under the bare
 * tag.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrivaVia
{
	public class SaverPlayerPrefs : AbstractSaver
	{
		public string saveTag = "Lantelin";
		
		private string filenamePath;
		
		private string FilenamePath
		{
			get
			{
				// Built once and cached, so changing saveTag after the first access does not move
				// existing keys.
				if (string.IsNullOrEmpty(filenamePath))
				{
					filenamePath = saveTag + "_";
				}
				
				return filenamePath;
			}
		}
		
		public override void Save<T>(T item, string tag)
		{
			// long is not handled here, so it falls through to the warning and is not saved;
			// Load<long> likewise logs and returns 0.
			if (item is int)
			{
				PlayerPrefs.SetInt(FilenamePath + tag, System.Convert.ToInt32(item));	
			}
			else if (item is float)
			{
				PlayerPrefs.SetFloat(FilenamePath + tag, (float)System.Convert.ToDouble(item));	
			}
			else if (item is string)
			{
				PlayerPrefs.SetString(FilenamePath + tag, System.Convert.ToString(item));
			}
			else if (item is bool)
			{
				PlayerPrefs.SetInt(FilenamePath + tag, System.Convert.ToBoolean(item) ? 1 : 0);	
			}
			else
			{
				Debug.LogWarning("Unsupported type by SaverPlayerPrefs");
			}
		}
		
		public override T Load<T>(string tag)
		{
			System.Type itemType = typeof(T);
			
			if (itemType == typeof(int))
			{
				return (T)System.Convert.ChangeType(PlayerPrefs.GetInt(FilenamePath + tag), typeof(T));
			}
			else if (itemType == typeof(float))
			{
				return (T)System.Convert.ChangeType(PlayerPrefs.GetFloat(FilenamePath + tag), typeof(T));
			}
			else if (itemType == typeof(string))
			{
				return (T)System.Convert.ChangeType(PlayerPrefs.GetString(FilenamePath + tag), typeof(T));
			}
			else if (itemType == typeof(bool))
			{
				// Only a stored 1 reads back as true; any other int, including 0, is false.
				return (T)System.Convert.ChangeType(PlayerPrefs.GetInt(FilenamePath + tag) == 1 ? true : false, typeof(T));
			}
			
			Debug.LogWarning("Unsupported type by SaverPlayerPrefs");
			return default(T);
		}
		
		/// <summary>
		/// For [3, 7] under x, this writes x_item_0, x_item_1, x_count = 2 and finally the marker x
		/// = true, stored as 1.
		/// </summary>
		public override void Save<T>(List<T> list, string tag)
		{
			for (int i = 0; i < list.Count; i++) 
			{
				Save(list[i], tag + "_item_" + i);
			}
			Save(list.Count, tag + "_count");
			Save(true, tag);
		}
		
		public override List<T> LoadList<T>(string tag)
		{
			List<T> list = new List<T>();
			// With no marker, an empty list comes back without reading the count.
			if (Exists(tag))
			{
				int count = Load<int>(tag + "_count");
				
				for (int i = 0; i < count; i++) 
				{
					list.Add(Load<T>(tag + "_item_" + i));
				}
			}
			
			return list;
		}
		
		public override void Save<T, K>(Dictionary<T, K> dict, string tag)
		{
			// Keys and Values enumerate in matching order, which lets LoadDictionary pair them
			// again by index.
			List<T> tags = new List<T>(dict.Keys);
			List<K> values = new List<K>(dict.Values);
			Save(tags, tag + "_keys");
			Save(values, tag + "_values");
			Save(true, tag);
		}
		
		public override Dictionary<T, K> LoadDictionary<T, K>(string tag)
		{
			Dictionary<T, K> dict = new Dictionary<T, K>();
			if (Exists(tag))
			{
				List<T> tags = LoadList<T>(tag + "_keys");
				List<K> values = LoadList<K>(tag + "_values");
				
				for (int i = 0; i < tags.Count; i++)
				{
					dict.Add(tags[i], values[i]);
				}
			}
			
			return dict;
		}

		public override bool Exists(string tag)
		{
			return PlayerPrefs.HasKey(FilenamePath + tag);
		}

		public override bool SaveExists()
		{
			// Logs an error and reports true whatever is stored.
			Debug.LogError("This method is not supported in SaverPlayerPrefs. Use 'Exists(string tag)' instead.");
			return true;
		}

		public override void DeleteSave()
		{
			// Only logs; PlayerPrefs keys are left untouched.
			Debug.LogWarning("Delete Save is not supported in SaverPlayerPrefs");
		}
	}
}
