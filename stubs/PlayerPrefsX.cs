// Stand-in for the PlayerPrefsX helper script: bools and int arrays kept in PlayerPrefs as text.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key, bool defaultValue) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) == "1" : defaultValue;

	public static void SetBool(string key, bool value) => PlayerPrefs.SetString(key, value ? "1" : "0");

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) => PlayerPrefs.HasKey(key)
		? PlayerPrefs.GetString(key).Split(',').Select(int.Parse).ToArray()
		: Enumerable.Repeat(defaultValue, defaultSize).ToArray();

	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
}
