/*
 * Shows the end-of-run summary: it fills localized labels and the run's score, distance, cherries
 * and multiplier from the assigned LevelController, reports scores, logs analytics events and
 * sends button presses to other popups or back to the game scene. If the cave zone is still
 * locked, the login popup opens first, and the level-up check and goal setup wait for its
 * onLoginClosed callback; otherwise Start runs them at once. Configuration.lastScreen decides
 * whether Escape goes home, and the close callbacks set it back to the summary screen. Sharing
 * writes a screenshot file that a coroutine reads later and OnDestroy deletes.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// End game popup.
/// </summary>
public class EndGamePopup : MonoBehaviour {
	
	public string tryAgainCallback;
	public GameObject tryAgainCallbackTarget;
	/// <summary>
	/// Hidden from the inspector, yet Start reads distance, cherries, melons and the other run
	/// counters from it straight away, so it has to be assigned before the popup's first frame.
	/// </summary>
	[HideInInspector] public LevelController levelController;
	
	public SummaryGoals summaryGoals;
	public GameObject homeButton;
	public CCText scoreText;
	public CCText distanceText;
	public CCText cherriesText;
	
	public CCText multiplierText;
	
	public CCText scoreLabel;
	public CCText distanceLabel;
	public CCText cherriesLabel;
	public CCText multiplierLabel;
	
	public CCText goalsLabel;
	
	public GameObject shareButton;
	public GameObject statisticsButton;
	public GameObject nextButton;
	public GameObject cherriesButton;
	public GameObject melonsButton;
	/// <summary>
	/// One name serves three steps: writing the capture, finding it under the persistent data path
	/// in sendShare, and deleting it in OnDestroy. Changing it here changes all three together.
	/// </summary>
	public string screenshotFilename = "endgameshareshot.png";
	
	public CoinButton coinButton;
	public LevelUpAnimation lvlUpAnimation;
	
	/// <summary>
	/// Set on the first home action, so a second button press, or an Escape arriving through
	/// Update, cannot show the ad or start the scene load a second time.
	/// </summary>
	private bool homePressed;

	/// <summary>
	/// Load parameters.
	/// </summary>
	void Start ()
	{
		SoundManager.playEndGame();
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);

		coinButton.gameObject.SetActive(true);
		
		scoreLabel.Font = FontLocalizer.getFont();
		scoreLabel.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		scoreLabel.Text = Localizer.getString("endGame_score");
		
		distanceLabel.Font = FontLocalizer.getFont();
		distanceLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		distanceLabel.Text = Localizer.getString("endGame_distance");
		
		cherriesLabel.Font = FontLocalizer.getFont();
		cherriesLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		cherriesLabel.Text = Localizer.getString("endGame_cherries");
		
		multiplierLabel.Font = FontLocalizer.getFont();
		multiplierLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		multiplierLabel.Text = Localizer.getString("endGame_multiplier");

		goalsLabel.Font = FontLocalizer.getFont();
		goalsLabel.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		goalsLabel.Text = Localizer.getString("goals_goals");

		EtceteraAndroid.askForReview(3, 6, 24, Localizer.getString("pleaseReview"), Localizer.getString("reviewMsg", new string[]{Utils.intToString(Configuration.REVIEW_REWARD)}), false);
		
		// get score
		int score = LevelUtils.score((int) levelController.distancePassed, levelController.cherries);
		scoreText.Text = Utils.intToString(score);
		
		AchievementsAndScoresOperations.instance.reportScore(score, "score");
		AchievementsAndScoresOperations.instance.reportScore((int)levelController.distancePassed, "metersOneRun");
		AchievementsAndScoresOperations.instance.reportScore(levelController.cherries, "cherriesOneRun");
		
		distanceText.Font = FontLocalizer.getFont();
		distanceText.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		distanceText.Text = Localizer.getString("endGame_meters", new string[]{Utils.intToString((int) levelController.distancePassed)});
		
		cherriesText.Text = Utils.intToString(levelController.cherries);
		
		multiplierText.Text = "x" + LevelUtils.multiplier();
		
		InteractionUtils.addObject(homeButton, "onHomePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(shareButton, "onSharePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(statisticsButton, "onStatisticsPressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(cherriesButton, "onStorePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(melonsButton, "onStorePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(nextButton, "onNextPressed", gameObject, Utils.getCamera("HudCam"));
		
		// fifty meter action
		if (levelController.distancePassed >= 50.0f && !Configuration.actionCompleted(Actions.DISTANCE_50M))
		{
			// Each distance action is recorded only once its threshold is reached and it is not
			// already set, so a 120 m run marks both the 50 m and the 100 m actions on the first
			// pass.
			Configuration.actionCompleted(Actions.DISTANCE_50M, true);
		}
		
		// hundred meter action
		if (levelController.distancePassed >= 100.0f && !Configuration.actionCompleted(Actions.DISTANCE_100M))
		{
			Configuration.actionCompleted(Actions.DISTANCE_100M, true);
		}
		
		// this login might show the login popup
		if (!ZoneController.instance.isZoneUnlocked(ZONE_TYPE.CAVE))
		{
			// With the cave locked, the coin animation pauses and the login popup comes first. The
			// level-up check and goal setup run later in onLoginClosed, not here.
			coinButton.enableAnimation(false);
			PopupManager.instance.showEndGameLoginPopup("onLoginClosed", gameObject);
		}
		else
		{
			StartCoroutine(checkForLvlUp());
			summaryGoals.setupGoals();
		}

		// Flurry events for upgraded events
		var parameters = new Dictionary<string, string>();
		parameters[FlurryEvents.SAVE_ME_USED] = levelController.saveMeUsed.ToString();
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.SAVE_ME_USED, parameters, false);

		// Flurry for length of run
		var parameters0 = new Dictionary<string, string>();
		// Buckets use the truncated distance and include their lower bound, so 49.9 m logs "<50"
		// and exactly 100 m logs "100-200".
		int intDistance = (int)levelController.distancePassed;

		string lengthOfRun;
		if(intDistance < 50)
		{
			lengthOfRun = "<50";
		}
		else if ( intDistance >= 50 && intDistance < 100)
		{
			lengthOfRun = "50-100";
		}
		else if ( intDistance >= 100 && intDistance < 200)
		{
			lengthOfRun = "100-200";
		}
		else if ( intDistance >= 200 && intDistance < 500)
		{
			lengthOfRun = "200-500";
		}
		else if ( intDistance >= 500 && intDistance < 1000)
		{
			lengthOfRun = "500-1000";
		}
		else if ( intDistance >= 1000 && intDistance < 2000)
		{
			lengthOfRun = "1000-2000";
		}
		else if ( intDistance >= 2000 && intDistance < 5000)
		{
			lengthOfRun = "2000-5000";
		}
		else if (intDistance >= 5000)
		{
			lengthOfRun = "5000+";
		}
		else
			lengthOfRun = "error..";

		// The same bucket goes under the with-save-me key when at least one save-me was used in
		// the run, and under the without key otherwise, so one event splits both kinds of run.
		if(levelController.saveMeUsed > 0)
		{
			parameters0[FlurryEvents.WITH_SAVE_ME] = lengthOfRun;
		}
		else
		{
			parameters0[FlurryEvents.WITHOUT_SAVE_ME] = lengthOfRun;
		}

		Prime31.FlurryAnalytics.logEvent(FlurryEvents.LONGEST_DISTANCE, parameters0, false);

		var parameters1 = new Dictionary<string, string>();
		parameters1[FlurryEvents.TURBO_USED] = levelController.usedFlashes.ToString();
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.TURBO_USED, parameters1, false);

		var parameters2 = new Dictionary<string, string>();
		parameters2[FlurryEvents.BY_SESSION] = levelController.melons.ToString();
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.COLLECTED_MELONS, parameters2, false);

		// Flurry for cherry amounts tiers
		var parameters3 = new Dictionary<string, string>();
		int cherriesGot = levelController.cherries;
		// Integer division rounds the count down to its hundred. For example, 250 cherries gives
		// 200 and 300, logged as "200-300"; exactly 300 gives "300-400", and 0 gives "0-100".
		int lowerBound = (cherriesGot/100)*100;
		int higherBound = (cherriesGot/100 + 1 )*100;
		string cherriesRange = lowerBound.ToString() + "-" + higherBound.ToString();

		parameters3[FlurryEvents.BY_SESSION] = cherriesRange;
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.COLLECTED_CHERRIES, parameters3, false);


		var parameters4 = new Dictionary<string, string>();
		parameters4[FlurryEvents.BY_SESSION] = levelController.maxCombos.ToString();
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.COMBOS_MADE, parameters4, false);

		
		var parameters5 = new Dictionary<string, string>();
		parameters5[FlurryEvents.BY_SESSION] = levelController.treasureBoxes.ToString();
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.COLLECTED_BOXES, parameters5, false);
	}
	
	/// <summary>
	/// Checks for lvl up.
	/// </summary>
	/// <returns>The for lvl up.</returns>
	IEnumerator checkForLvlUp ()
	{
		// Only when the level from LevelUtils is above the stored player level does the coroutine
		// wait one second, play the level-up animation and store the new level. A later summary at
		// the same level then skips the animation. Otherwise the coroutine ends at once.
		var currentLevel = LevelUtils.getRealLevel();
		if (currentLevel > Configuration.playerLevel())
		{
			yield return new WaitForSeconds(1.0f);
			lvlUpAnimation.startAnim();
			Configuration.playerLevel(currentLevel);
		}
	}
	
	/// <summary>
	/// On home pressed.
	/// </summary>
	public void onHomePressed ()
	{
		if (!homePressed)
		{
			homePressed = true;
			SoundManager.playButton();
			// The ad, the popup removal and the loading screen all happen before
			// Application.LoadLevel reloads the game scene.
			AdsManager.instance.showAd();
			
			PopupManager.instance.removePopup(gameObject);
			levelController.loadingScreen.SetActive(true);
			
			var parameters = new Dictionary<string, string>();
			parameters[FlurryEvents.BY_SESSION] = FlurryEvents.SCREEN_SUMMARY;
			Prime31.FlurryAnalytics.logEvent(FlurryEvents.HOME_TAPPED, parameters, false);
			Application.LoadLevel(Scenes.GAME);
		}
	}
	
	/// <summary>
	/// Raises the login closed event.
	/// </summary>
	public void onLoginClosed ()
	{
		// Sets lastScreen back to the summary so Escape in Update goes home again, resumes the
		// coin animation, then runs the level-up check and goal setup that Start put off while the
		// cave was locked.
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
		coinButton.enableAnimation(true);
		StartCoroutine(checkForLvlUp());
		summaryGoals.setupGoals();
	}
	
	/// <summary>
	/// On share pressed.
	/// </summary>
	public void onSharePressed ()
	{
		SoundManager.playButton();

		// The capture is not on disk at once, so sendShare waits before it looks for the file.
		Application.CaptureScreenshot(screenshotFilename);

		StartCoroutine(sendShare());
		
		var parameters = new Dictionary<string, string>();
		parameters[FlurryEvents.SHARE_SUMMARY] = "Count";
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.SHARE_CLICK, parameters, false);
	}

	/// <summary>
	/// Sends the share.
	/// </summary>
	/// <returns>The share.</returns>
	private IEnumerator sendShare()
	{
		yield return new WaitForSeconds(1);
        string pathToImage = Path.Combine(Application.persistentDataPath, screenshotFilename);

		// If the file is still missing after the wait, only the share link and the localized
		// message are sent, with no image.
		if (!File.Exists(pathToImage))
		{
			print("there is no screenshot avaialable at path: " + pathToImage);
			NativeShareAndroid.ShareText(string.Empty, Configuration.ULTIMATE_SHARE_LINK + " " + Localizer.getString("shareMsg_screenshot"));
		}
		else
		{
			NativeShareAndroid.ShareImageAndText(pathToImage, string.Empty, Configuration.ULTIMATE_SHARE_LINK + " " + Localizer.getString("shareMsg_screenshot"));
		}
	}
	
	/// <summary>
	/// On statistics pressed.
	/// </summary>
	public void onStatisticsPressed ()
	{
		// The coin animation pauses while statistics are open. onStatisticsClosed resumes it and
		// sets lastScreen back to the summary.
		coinButton.enableAnimation(false);
		
		SoundManager.playButton();

		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		PopupManager.instance.showStatisticsPopup("onStatisticsClosed", gameObject);
	}
	
	/// <summary>
	/// On statistics closed.
	/// </summary>
	public void onStatisticsClosed ()
	{
		coinButton.enableAnimation(true);
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
	}
	
	/// <summary>
	/// On store pressed.
	/// </summary>
	public void onStorePressed ()
	{
		SoundManager.playButton();
		// The cherries and melons buttons both land here and open the same store. onStoreClosed
		// undoes the pause and sets lastScreen back.
		coinButton.enableAnimation(false);
		
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		PopupManager.instance.showStorePopup("onStoreClosed", gameObject, false);
	}
	
	/// <summary>
	/// Raises the store closed event.
	/// </summary>
	public void onStoreClosed ()
	{
		coinButton.enableAnimation(true);
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
	}
	
	/// <summary>
	/// On next pressed.
	/// </summary>
	public void onNextPressed ()
	{
		print("on next pressed");
		SoundManager.playButton();
		
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		// No closed callback is given. The try-again callback and target stored on this popup pass
		// through to the upgrades popup, and this popup is not removed here.
		PopupManager.instance.showUpgradesPopup("", gameObject, true, levelController,true, tryAgainCallback, tryAgainCallbackTarget);
	}
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update ()
	{
		// Escape goes home only while lastScreen is the summary screen. It is ignored while
		// another screen, such as the login popup, has set a different value.
		if (Input.GetKeyDown(KeyCode.Escape) && Configuration.lastScreen() == FlurryEvents.SCREEN_SUMMARY)
		{
			onHomePressed();
		}
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Goals are rebuilt once the summary goes away, and any leftover share screenshot is
		// deleted so the file does not outlive the popup.
		GoalsData.setupCurrentGoals();
		
		string pathToImage = Path.Combine(Application.persistentDataPath, screenshotFilename);
		
		if (File.Exists(pathToImage))
		{
			File.Delete(pathToImage);
		}

		// Unregisters all six buttons that Start registered with InteractionUtils.
		InteractionUtils.removeObject(nextButton);
		InteractionUtils.removeObject(cherriesButton);
		InteractionUtils.removeObject(melonsButton);
		InteractionUtils.removeObject(homeButton);
		InteractionUtils.removeObject(shareButton);
		InteractionUtils.removeObject(statisticsButton);
	}
}
