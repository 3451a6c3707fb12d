// Stand-in for the Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: ObscuredInt, ObscuredFloat and
// ObscuredBool hold plain values (implicit conversions both ways, ToString of the value);
// ObscuredPrefs keeps plain values in PlayerPrefs. Nothing is encrypted and nothing is decoded.
using System;
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		private int value;

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int(ObscuredInt obscured) { return obscured.value; }
		public override string ToString() { return value.ToString(); }
	}

	[Serializable]
	public struct ObscuredFloat
	{
		private float value;

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { value = value }; }
		public static implicit operator float(ObscuredFloat obscured) { return obscured.value; }
		public override string ToString() { return value.ToString(); }
	}

	[Serializable]
	public struct ObscuredBool
	{
		private bool value;

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool { value = value }; }
		public static implicit operator bool(ObscuredBool obscured) { return obscured.value; }
		public override string ToString() { return value.ToString(); }
	}

	public static class ObscuredPrefs
	{
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }

		public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static long GetLong(string key)
		{
			long value;
			long.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
		public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }

		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
		public static string GetString(string key) { return PlayerPrefs.GetString(key); }

		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
		public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }

		/// <summary>
		/// This checks the plain key in PlayerPrefs. The toolkit's ObscuredPrefs stores entries
		/// under encrypted keys, so there PlayerPrefs.HasKey with the plain name does not find
		/// them.
		/// </summary>
		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
	}
}
