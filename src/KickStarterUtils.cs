/*
 * Static helpers for in-place Fisher–Yates shuffles of arrays and lists, a random enum pick, and
 * capitalizing a string's first letter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class KickStarterUtils
{
	/// <summary>
	/// Shuffle an array
	/// </summary>
	/// <param name="rng"></param>
	/// <param name="array"></param>
	/// <typeparam name="T"></typeparam>
	public static void Shuffle<T>(System.Random rng, T[] array)
	{
		var n = array.Length;
		while (n > 1) 
		{
			// k is drawn from 0..n-1 before n is decremented, then the element at the new n is
			// swapped with k, so each position from the end inward gets a uniformly chosen
			// remaining element.
			var k = rng.Next(n--);
			var temp = array[n];
			array[n] = array[k];
			array[k] = temp;
		}
	}

	/// <summary>
	/// Shuffle a list
	/// </summary>
	/// <param name="rng"></param>
	/// <param name="list"></param>
	/// <typeparam name="T"></typeparam>
	public static void Shuffle<T>(System.Random rng, IList<T> list)
	{
		var n = list.Count;
		while (n > 1)
		{
			var k = rng.Next(n--);
			var temp = list[n];
			list[n] = list[k];
			list[k] = temp;
		}
	}

	//Generically return a Random Enum
	public static T GetRandomEnum<T>()
	{
		var A = Enum.GetValues(typeof(T));
		// Integer Range excludes the upper bound, so every drawn value is a valid index into A.
		return (T)A.GetValue(UnityEngine.Random.Range(0,A.Length));
	}

	/// <summary>
	/// Set the first letter of a word to uppercase and return it.
	/// </summary>
	public static string UppercaseFirst(string s)
	{
		if (string.IsNullOrEmpty(s))
		{
			return string.Empty;
		}
		return char.ToUpper(s[0]) + s.Substring(1);
	}
}
