// Stand-in for the PlayerPrefsX extension script: bools, int arrays, string arrays and Vector2s kept in PlayerPrefs in its own format.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static bool GetBool(string key) { return GetBool(key, false); }
	public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue; }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	// "1,2,3"; "" is the empty array.
	public static int[] GetIntArray(string key)
	{
		var s = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : "";
		if (string.IsNullOrEmpty(s)) return new int[0];
		return Array.ConvertAll(s.Split(','), p => int.Parse(p, Inv));
	}
	public static void SetIntArray(string key, int[] value) { PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(value, v => v.ToString(Inv)))); }

	// Each element as "length:text", so any text survives; a null element is stored as "".
	public static void SetStringArray(string key, string[] value)
	{
		var sb = new StringBuilder();
		foreach (var s in value) sb.Append((s ?? "").Length.ToString(Inv)).Append(':').Append(s);
		PlayerPrefs.SetString(key, sb.ToString());
	}

	// "x|y" in invariant culture.
	public static Vector2 GetVector2(string key, Vector2 defaultValue)
	{
		if (!PlayerPrefs.HasKey(key)) return defaultValue;
		var p = PlayerPrefs.GetString(key).Split('|');
		float x, y;
		if (p.Length == 2 && float.TryParse(p[0], NumberStyles.Float, Inv, out x) && float.TryParse(p[1], NumberStyles.Float, Inv, out y)) return new Vector2(x, y);
		return defaultValue;
	}
	public static void SetVector2(string key, Vector2 value) { PlayerPrefs.SetString(key, value.x.ToString(Inv) + "|" + value.y.ToString(Inv)); }
}
