/*
 * Singleton that reads one localisation text file at Awake into a static table. getString looks
 * keys up in that table and can fill numbered placeholders.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads Resources/Localization/&lt;system language&gt;.txt (English when none ships), one key=value a line.
/// </summary>
public class Localizer : MonoBehaviour
{
	public static Localizer instance;

	/// <summary>
	/// Static and empty at first, so getString called before Awake returns each key itself.
	/// </summary>
	private static Dictionary<string, string> strings = new Dictionary<string, string>();

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the Localizer script in a scene is allowed");
			return;
		}
		instance = this;

		TextAsset asset = Resources.Load("Localization/" + Application.systemLanguage) as TextAsset;
		if (asset == null)
			asset = Resources.Load("Localization/" + SystemLanguage.English) as TextAsset;

		strings = new Dictionary<string, string>();
		if (asset != null)
		{
			foreach (string line in asset.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				// Lines without '=' or starting with it are skipped. The key is trimmed; the value
				// loses only a trailing '\r'. A repeated key keeps its last value.
				if (eq > 0)
					strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).TrimEnd('\r');
			}
		}

		// Notifies this object's components that strings are ready; no receiver is needed.
		gameObject.SendMessage("localisationLoaded", SendMessageOptions.DontRequireReceiver);
	}

	public static string getString(string key)
	{
		string value;
		// A missing key comes back as the key itself.
		return strings.TryGetValue(key, out value) ? value : key;
	}

	public static string getString(string key, string[] args)
	{
		string value = getString(key);
		// Replaces {0}, {1}… in order. For example, "treasureBox_message" with {"3"} puts "3"
		// where "{0}" stands.
		for (int i = 0; i < args.Length; i++)
			value = value.Replace("{" + i + "}", args[i]);
		return value;
	}

	public static SystemLanguage GetApplicationSystemLanguage()
	{
		return Application.systemLanguage;
	}
}
