/*
 * Runs the end-of-run summary popup through scores, the delayed level-up, the home button, escape
 * under the store and sharing. The summary helper can unlock the cave zone and sets a run of 120
 * meters and 257 cherries. It shows the popup with the level as the try-again target and returns
 * the popup found by its clone name. Flurry events are read back by name.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class SummaryTests : SceneTest
{
	static EndGamePopup summary(bool caveUnlocked)
	{
		if (caveUnlocked)
			ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
		// The 377 score expected below equals 120 plus 257.
		Scene.level.distancePassed = 120;
		Scene.level.cherries = 257;
		PopupManager.instance.showEndGamePopup(Scene.level, "onTryAgain", Scene.level.gameObject);
		Engine.frame();
		return GameObject.Find("EndGamePopup(Clone)").GetComponent<EndGamePopup>();
	}

	static string param(string evt, string key)
	{
		// Single throws if the event is missing or was recorded more than once, so a duplicate
		// event fails the test.
		return FlurryAnalytics.events.Single(e => e.name == evt).parameters[key];
	}

	[Fact]
	public void summaryOfARun()
	{
		EndGamePopup s = summary(false);
		Assert.Equal("377", s.scoreText.Text);
		Assert.Equal("120 m", s.distanceText.Text);
		Assert.Equal(377L, Social.bestScores["score"]);
		Assert.Equal(120L, Social.bestScores["metersOneRun"]);
		Assert.Equal(257L, Social.bestScores["cherriesOneRun"]);
		Assert.Equal(377, Configuration.highestScore());
		Assert.True(Configuration.actionCompleted(Actions.DISTANCE_50M) && Configuration.actionCompleted(Actions.DISTANCE_100M));
		Assert.NotNull(front<EndGameLoginPopup>());
		Assert.False(s.coinButton.animation.enabled);
		// The 120 m run falls in the 100-200 bucket, and the 257 cherries fall in the 200-300
		// bucket.
		Assert.Equal("100-200", param(FlurryEvents.LONGEST_DISTANCE, FlurryEvents.WITHOUT_SAVE_ME));
		Assert.Equal("200-300", param(FlurryEvents.COLLECTED_CHERRIES, FlurryEvents.BY_SESSION));
	}

	[Fact]
	public void unlockedCaveLevelsUpAfterASecond()
	{
		EndGamePopup s = summary(true);
		Assert.Same(s, front<EndGamePopup>());
		LevelUpAnimation up = s.lvlUpAnimation;
		// The animation object is deactivated first, so its reactivation shows the popup turned it
		// on. At 0.9 seconds nothing has played and the level is still 1. By one second the
		// animation has played once and the level is 3.
		up.gameObject.SetActive(false);
		Engine.runSeconds(0.9f);
		Assert.Empty(up.animation.played);
		Assert.Equal(1, Configuration.playerLevel());
		Engine.runSeconds(0.1f);
		Assert.True(up.gameObject.activeSelf);
		Assert.Single(up.animation.played);
		Assert.Equal(3, Configuration.playerLevel());
		Assert.Equal("Run 50 meters", s.summaryGoals.goalTexts[0].Text);
		Assert.Equal(new[] { true, true, false }, s.summaryGoals.ticks.Select(t => t.activeSelf));
	}

	[Fact]
	public void homeOnceOnTwoTaps()
	{
		EndGamePopup s = summary(true);
		string log = AnalyticsTests.prints(() =>
		{
			// The first tap loads the game scene. Clearing loadedLevel then shows that the second
			// tap loads nothing, and the log holds one ad check.
			Engine.tap(s.homeButton);
			Assert.Equal(Scenes.GAME, Application.loadedLevel);
			Application.loadedLevel = null;
			Engine.tap(s.homeButton);
			Engine.frame();
		});
		Assert.Null(Application.loadedLevel);
		// False means the popup was destroyed.
		Assert.False(s);
		Assert.True(Scene.level.loadingScreen.activeSelf);
		Assert.Equal(1, AnalyticsTests.count(log, "adAvailable:"));
		Assert.Single(FlurryAnalytics.events, e => e.name == FlurryEvents.HOME_TAPPED);
	}

	[Fact]
	public void escapeIgnoredUnderTheStore()
	{
		EndGamePopup s = summary(true);
		// While the store is on top, escape neither loads a scene nor closes the summary. After
		// the store closes, escape on the summary loads the game scene.
		tap(s.cherriesButton);
		StorePopup store = front<StorePopup>();
		escape();
		Assert.Null(Application.loadedLevel);
		Assert.True(s);
		tap(store.closeButton);
		escape();
		Assert.Equal(Scenes.GAME, Application.loadedLevel);
	}

	[Fact]
	public void shareWithoutScreenshotSharesText()
	{
		EndGamePopup s = summary(true);
		tap(s.shareButton);
		// The screenshot is deleted before the one-second wait, so the share that follows has no
		// image path and carries the share link with the text.
		string shot = Path.Combine(Application.persistentDataPath, s.screenshotFilename);
		Assert.True(File.Exists(shot));
		File.Delete(shot);
		Assert.Empty(NativeShareAndroid.shares);
		Engine.runSeconds(1);
		var share = Assert.Single(NativeShareAndroid.shares);
		Assert.Null(share.imagePath);
		Assert.Equal(Configuration.ULTIMATE_SHARE_LINK + " Look at my run!", share.text);
		Assert.Single(FlurryAnalytics.events, e => e.name == FlurryEvents.SHARE_CLICK);
	}
}
