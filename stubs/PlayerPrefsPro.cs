// Stand-in for PlayerPrefsPro: a bool array kept in PlayerPrefs as a string of 1s and 0s.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsPro {
	public static void SetBoolArray(string key, bool[] value) { PlayerPrefs.SetString(key, string.Concat(value.Select(b => b ? 1 : 0))); }
	public static bool[] GetBoolArray(string key) => PlayerPrefs.GetString(key).Select(c => c == '1').ToArray();
}
