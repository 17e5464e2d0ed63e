// Small replacement for the outside PlayerPrefsX helper: a Vector3 kept as three floats in PlayerPrefs.
using UnityEngine;

public static class PlayerPrefsX
{
	public static Vector3 GetVector3(string key)
	{
		return new Vector3(PlayerPrefs.GetFloat(key + "_x"), PlayerPrefs.GetFloat(key + "_y"), PlayerPrefs.GetFloat(key + "_z"));
	}
}
