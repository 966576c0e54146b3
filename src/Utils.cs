using UnityEngine;
using System.Globalization;

public static class Utils
{
	private static NumberFormatInfo spaced = new NumberFormatInfo { NumberGroupSeparator = " " };

	/// <summary>
	/// Thousands grouped with a space: 12345 gives "12 345".
	/// </summary>
	public static string intToString(int value)
	{
		return value.ToString("#,0", spaced);
	}

	/// <summary>
	/// The Camera on the scene object of that name, null when there is none.
	/// </summary>
	public static Camera getCamera(string name)
	{
		GameObject go = GameObject.Find(name);
		return go ? go.GetComponent<Camera>() : null;
	}
}
