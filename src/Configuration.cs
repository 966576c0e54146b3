/*
 * Holds the game's constants and wraps PlayerPrefs, the player's saved state. Each value has a
 * getter overload and a setter overload, keyed by a fixed string, sometimes with a name or index
 * appended. lastScreen alone lives in a static field, so it is not saved.
 */
using UnityEngine;

/// <summary>
/// Game constants and the player's saved state (PlayerPrefs); lastScreen is kept in memory.
/// </summary>
public static class Configuration
{
	public const string APP_NAME = "Example Game";
	public const string BUNDLE_INDENTIFIER = "com.studio.example";
	public const string FLURRY_ANDROID_KEY = "YOUR_FLURRY_ANDROID_KEY";
	public const string SERVICES_AUTORIZATION = "YOUR_SERVICES_AUTHORIZATION";
	public const string ULTIMATE_SHARE_LINK = "https://studio.example/game";
	public const string MARKET_PAGE = "market://details?id=com.studio.example";
	public const int LOGIN_REWARD = 10;
	public const int REVIEW_REWARD = 100;

	/// <summary>
	/// Not a constant: Program replaces it at start with the address the data service returns.
	/// </summary>
	public static string DATA_SERVICE_URL = "http://127.0.0.1:8080/";

	/// <summary>
	/// Null until lastScreen is first set, and gone when the process ends.
	/// </summary>
	private static string screen;

	public static int cherries() { return PlayerPrefs.GetInt("cherries"); }
	public static void cherries(int value) { PlayerPrefs.SetInt("cherries", value); }

	public static int melons() { return PlayerPrefs.GetInt("melons"); }
	public static void melons(int value) { PlayerPrefs.SetInt("melons", value); }

	public static int lightnings() { return PlayerPrefs.GetInt("lightnings"); }
	public static void lightnings(int value) { PlayerPrefs.SetInt("lightnings", value); }

	public static int highestScore() { return PlayerPrefs.GetInt("highestScore"); }
	public static void highestScore(int value) { PlayerPrefs.SetInt("highestScore", value); }

	/// <summary>
	/// A new player starts at level 1; the other integer keys default to 0.
	/// </summary>
	public static int playerLevel() { return PlayerPrefs.GetInt("playerLevel", 1); }
	public static void playerLevel(int value) { PlayerPrefs.SetInt("playerLevel", value); }

	/// <summary>
	/// The action name is prefixed, so actionCompleted("distance50m") reads the key
	/// "action_distance50m".
	/// </summary>
	public static bool actionCompleted(string action) { return getBool("action_" + action, false); }
	public static void actionCompleted(string action, bool value) { setBool("action_" + action, value); }

	public static bool adsRemoved() { return getBool("adsRemoved", false); }
	public static void adsRemoved(bool value) { setBool("adsRemoved", value); }

	/// <summary>
	/// Notifications and vibration default to on; the other flags default to off.
	/// </summary>
	public static bool notifications() { return getBool("notifications", true); }
	public static void notifications(bool value) { setBool("notifications", value); }

	public static bool vibration() { return getBool("vibration", true); }
	public static void vibration(bool value) { setBool("vibration", value); }

	public static int currentNotifIdAndroid() { return PlayerPrefs.GetInt("currentNotifIdAndroid"); }

	/// <summary>
	/// The index is appended to the key, so i = 2 uses "localNotifIdAndroid2".
	/// </summary>
	public static int localNotifIdAndroid(int i) { return PlayerPrefs.GetInt("localNotifIdAndroid" + i); }
	public static void localNotifIdAndroid(int i, int id) { PlayerPrefs.SetInt("localNotifIdAndroid" + i, id); }

	public static bool fbDataCollected() { return getBool("fbDataCollected", false); }
	public static void fbDataCollected(bool value) { setBool("fbDataCollected", value); }

	public static bool gaveLoginBonus(string service) { return getBool("gaveLoginBonus_" + service, false); }
	public static void gaveLoginBonus(string service, bool value) { setBool("gaveLoginBonus_" + service, value); }

	public static bool savedFromLike() { return getBool("savedFromLike", false); }
	public static void savedFromLike(bool value) { setBool("savedFromLike", value); }

	/// <summary>
	/// One count per card type name, under the key "scratchCards_" followed by that name.
	/// </summary>
	public static int scratchCards(string type) { return PlayerPrefs.GetInt("scratchCards_" + type); }
	public static void scratchCards(string type, int count) { PlayerPrefs.SetInt("scratchCards_" + type, count); }

	public static string lastScreen() { return screen; }
	public static void lastScreen(string value) { screen = value; }

	/// <summary>
	/// A bool is stored as an int. Any nonzero value reads as true, and the default is turned into
	/// 1 or 0 so that a missing key yields it.
	/// </summary>
	private static bool getBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	private static void setBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
