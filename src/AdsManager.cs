/*
 * Singleton that sets up ads once at start and shows an ad only while ads have not been removed.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the AdsManager script in a scene is allowed");
			return;
		}
		instance = this;
	}

	void Start()
	{
		FlurryOperations.instance.initializeAds();
	}

	public void showAd()
	{
		if (!Configuration.adsRemoved())
			FlurryOperations.instance.showAd();
	}
}
