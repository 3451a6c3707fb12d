// Stand-in for Unity's UnityEngine.PlayerPrefs: int, float and string values by key, kept in a JSON
// file so that a later run sees them. The file is the UNITY_PLAYERPREFS environment variable
// (default playerprefs.json in the current directory), or what UnityStandIn.Host.SetPlayerPrefsPath
// sets. Every change is written at once.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string path;
		static Store store;

		static Store Prefs
		{
			get
			{
				if (store == null)
					Load(System.Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json");
				return store;
			}
		}

		internal static void Load(string file)
		{
			path = file;
			store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
		}

		public static void SetInt(string key, int value) { Remove(key); store.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); store.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); store.strings[key] = value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) { return Prefs.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Prefs.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static bool HasKey(string key)
		{
			return Prefs.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);
		}

		// A key holds one value of one type.
		static void Remove(string key)
		{
			Prefs.ints.Remove(key);
			store.floats.Remove(key);
			store.strings.Remove(key);
		}

		public static void Save()
		{
			string json = JsonSerializer.Serialize(Prefs, new JsonSerializerOptions { WriteIndented = true });
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, json);
		}
	}
}
