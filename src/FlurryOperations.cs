using UnityEngine;
using Prime31;

public class FlurryOperations : MonoBehaviour
{
	public static FlurryOperations instance;
	
	public AD_STATE adState;
	
	bool fullscreenAdRequested;
	bool adAvailable;
	
	string adLocation = string.Empty;
	
	// Use this for initialization
	void Awake()
	{
		if (instance)
		{
			print( "Only one instance of the FlurryOperations script in a scene is allowed" );
			return;
		}
		instance = this;
		
		FlurryAnalytics.setContinueSessionMillis( 60 * 1000L );
		FlurryAnalytics.startSession( Configuration.FLURRY_ANDROID_KEY, false );
		
		#if UNITY_ANDROID
		FlurryAndroidManager.adAvailableForSpaceEvent += onAndroidAdAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent += onAndroidAdNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent += onAndroidOnAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent += onAndroidOnApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent += onAndroidOnRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent += onAndroidSpaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent += onAndroidSpaceDidReceiveAdEvent;
		#endif
		
		adState = AD_STATE.SUCCESS_INITIALIZE;
	}
	
	public void initializeAds()
	{
		print("FLURRY initialize ads");
		#if UNITY_ANDROID
		fetchAndroidAds();
		#endif
		
	}
	
	#region Flurry Android
	
	void fetchAndroidAds()
	{
		print("Flurry<Android> fetchAndroidAds()");
	}
	
	void onAndroidAdAvailableForSpaceEvent( string message )
	{
		print("Flurry<Android> adAvailableForSpaceEvent() " + message);
	}
	
	void onAndroidAdNotAvailableForSpaceEvent( string message )
	{
		print("Flurry<Android> adNotAvailableForSpaceEvent() " + message);
	}

	void onAndroidOnAdClosedEvent( string message )
	{
		print("Flurry<Android> onAdClosedEvent() " + message);
	}

	void onAndroidOnApplicationExitEvent( string message )
	{
		print("Flurry<Android> onApplicationExitEvent() " + message);
	}

	void onAndroidOnRenderFailedEvent( string message )
	{
		print("Flurry<Android> onRenderFailedEvent() " + message);
	}

	void onAndroidSpaceDidFailToReceiveAdEvent( string message )
	{
		print("Flurry<Android> spaceDidFailToReceiveAdEvent() " + message);
		fullscreenAdRequested = false;
		adState = AD_STATE.ERROR_CACHED;
	}

	void onAndroidSpaceDidReceiveAdEvent( string message )
	{
		print("Flurry<Android> spaceDidReceiveAdEvent() " + message);
		adAvailable = true;
		fullscreenAdRequested = false;
		adState = AD_STATE.SUCCESS_CACHED;
		print("Flurry<Android> adAvailable: " + adAvailable);
	}
	
	#endregion
	
	public bool showAd()
	{
		bool adShown = false;
		
		#if UNITY_ANDROID
		print("Flurry<Android> adAvailable: " + adAvailable + " " + adLocation );
		if( adAvailable )
		{
			adShown = true;
			this.adAvailable = false;
			fetchAndroidAds();
		}
		else if( !fullscreenAdRequested )
		{
			fullscreenAdRequested = true;
			fetchAndroidAds();
		}
		#endif
		return adShown;
	}
	
	void OnApplicationQuit()
	{
		#if UNITY_ANDROID
		FlurryAndroidManager.adAvailableForSpaceEvent -= onAndroidAdAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent -= onAndroidAdNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent -= onAndroidOnAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent -= onAndroidOnApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent -= onAndroidOnRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= onAndroidSpaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent -= onAndroidSpaceDidReceiveAdEvent;
		#endif
	}
}
