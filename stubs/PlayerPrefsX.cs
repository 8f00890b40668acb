// Stand-in for the community script PlayerPrefsX: an int array kept in PlayerPrefs as text.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    // An unknown key gives an empty array.
    public static int[] GetIntArray(string key)
    {
        string s = PlayerPrefs.GetString(key);
        return s == "" ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
    }

    public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));
}
