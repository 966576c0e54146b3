/*
 * Singleton that saves which zones are unlocked in PlayerPrefs; unlocking is permanent here.
 */
using UnityEngine;

public class ZoneController : MonoBehaviour
{
	public static ZoneController instance;

	public const int LVL_UNLOCK_CAVE = 3;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the ZoneController script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public bool isZoneUnlocked(ZONE_TYPE zone)
	{
		// The key uses the enum name, giving "zoneUnlocked_CAVE"; a missing key reads as locked.
		return PlayerPrefs.GetInt("zoneUnlocked_" + zone) != 0;
	}

	public void unlockZone(ZONE_TYPE zone)
	{
		PlayerPrefs.SetInt("zoneUnlocked_" + zone, 1);
	}
}
