using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

public class AnalyticsTests : SceneTest
{
	// FlurryOperations only prints what it asks of the ad service: read its prints.
	internal static string prints(Action act)
	{
		TextWriter was = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Engine.verbose = true;
		try { act(); }
		finally { Engine.verbose = false; Console.SetOut(was); }
		return log.ToString();
	}

	internal static int count(string log, string what) { return log.Split(what).Length - 1; }

	static string home()
	{
		ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
		PopupManager.instance.showEndGamePopup(Scene.level, "", null);
		Engine.frame();
		return prints(() => tap(GameObject.Find("homeButton")));
	}

	[Fact]
	public void homeAsksForOneAd()
	{
		Assert.Equal(Configuration.FLURRY_ANDROID_KEY, FlurryAnalytics.sessionKey);
		Assert.Equal(60000, FlurryAnalytics.continueSessionMillis);
		Assert.Equal(AD_STATE.SUCCESS_INITIALIZE, FlurryOperations.instance.adState);
		string log = home();
		Assert.Equal(1, count(log, "adAvailable: False"));
		Assert.Equal(1, count(log, "fetchAndroidAds"));
		bool shown = true;
		log = prints(() => shown = FlurryOperations.instance.showAd());
		Assert.False(shown);
		Assert.Equal(0, count(log, "fetchAndroidAds"));
	}

	[Fact]
	public void adsRemovedAsksNothing()
	{
		Configuration.adsRemoved(true);
		Assert.DoesNotContain("Flurry<Android>", home());
		Assert.Equal(Scenes.GAME, Application.loadedLevel);
	}
}
