/*
 * Builds the scene the example and tests run against, entirely in code. build makes the HudCam
 * camera and a Managers prefab carrying every manager component, then fills PopupManager's popup
 * prefab fields on that prefab. It then instantiates the live managers from the prefab and creates
 * the Level object. The order matters: the camera must exist before the lookups by name, and the
 * prefab is filled before it is cloned. texts and front let a caller read back what is on screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: builds in code the scene the engine would load (scenes are not written), for the example and the tests.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The live clone made in build, not the prefab; front excludes it by identity.
	/// </summary>
	public static GameObject managers;
	/// <summary>
	/// Created by build; callers set the run's figures on it before opening the summary.
	/// </summary>
	public static LevelController level;

	/// <summary>The HudCam camera, the Managers object with every manager, and the popup prefabs.</summary>
	public static void build()
	{
		new GameObject("HudCam").AddComponent<Camera>();
		GameObject prefab = Engine.loadPrefab("Managers", typeof(Localizer), typeof(FontLocalizer), typeof(SoundManager),
			typeof(PopupManager), typeof(FacebookOperations), typeof(FlurryOperations), typeof(LocalNotificationsOperations),
			typeof(PurchaseOperations), typeof(AdsManager), typeof(ZoneController), typeof(AchievementsAndScoresOperations));
		PopupManager popups = prefab.GetComponent<PopupManager>();
		popups.mainMenuPrefab = popup(typeof(MainMenuPopup));
		popups.settingsPopupPrefab = popup(typeof(SettingsMenuPopup));
		popups.statisticsPopupPrefab = popup(typeof(StatisticsPopup));
		popups.pausePopupPrefab = popup(typeof(PausePopup), typeof(PauseGoals));
		popups.continuePopupPrefab = popup(typeof(ContinuePopup));
		popups.yesNoPopupPrefab = popup(typeof(YesNoPopup));
		popups.endGamePopupPrefab = popup(typeof(EndGamePopup));
		popups.storePopupPrefab = popup(typeof(StorePopup));
		popups.upgradesPopupPrefab = popup(typeof(UpgradesPopup));
		popups.goalsPopupPrefab = popup(typeof(GoalsPopup));
		popups.completedGoalsPopupPrefab = popup(typeof(CompletedGoalsPopup));
		popups.okPopupPrefab = popup(typeof(OkPopup));
		// The sorry popup reuses the OkPopup type, so it gets the same name as the ok popup, since
		// popup names prefabs after their first type.
		popups.sorryPopupPrefab = popup(typeof(OkPopup));
		popups.bonusPrefab = popup(typeof(BonusPopup));
		popups.freePopupPrefab = popup(typeof(FreePopup));
		popups.coinSurprisePrefab = popup(typeof(ScratchPopup));
		popups.chooseBugPopupPrefab = popup(typeof(HeroChooserPopup));
		popups.friendsPopupPrefab = popup(typeof(FriendsPopup));
		popups.treasureBoxPopupPrefab = popup(typeof(TreasureBoxPopup));
		popups.sharePopupPrefab = popup(typeof(EndGameLoginPopup));
		popups.loginPopupPrefab = popup(typeof(LoginPopup));
		popups.reviewPopupPrefab = popup(typeof(ReviewPopup));
		EndGamePopup endGame = popups.endGamePopupPrefab.GetComponent<EndGamePopup>();
		// The end-game prefab gets its share-button behaviour here, before it is ever shown.
		Engine.addComponent(endGame.shareButton, typeof(EndGameShareButton));
		SummaryGoals goals = endGame.summaryGoals;
		// Three goal slots, named goal1 to goal3 and tick1 to tick3. SummaryGoals.setupGoals walks
		// goalTexts.Length and checks each index against ticks.Length, so the two arrays need not
		// match.
		goals.goalTexts = new CCText[3];
		goals.ticks = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			goals.goalTexts[i] = child(goals.gameObject, "goal" + (i + 1), typeof(CCText)).GetComponent<CCText>();
			goals.ticks[i] = child(goals.gameObject, "tick" + (i + 1));
		}
		// The prefab, with all popups assigned, is cloned at the origin. From here on, the clone's
		// components are the ones used.
		managers = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
		popups = managers.GetComponent<PopupManager>();
		// Looked up on the clone's PopupManager, then shared with PurchaseOperations.
		popups.hudCam = Utils.getCamera("HudCam");
		managers.GetComponent<PurchaseOperations>().hudCam = popups.hudCam;
		level = new GameObject("Level").AddComponent<LevelController>();
		level.loadingScreen = new GameObject("loadingScreen");
		// Starts hidden; Program's report mentions the loading screen only once it becomes active.
		level.loadingScreen.SetActive(false);
		Engine.frame();
	}

	/// <summary>
	/// Names the prefab after the first type. For example, popup(typeof(PausePopup),
	/// typeof(PauseGoals)) gives one object named "PausePopup" with both components. An empty
	/// argument list throws.
	/// </summary>
	public static GameObject popup(params Type[] components)
	{
		return Engine.loadPrefab(components[0].Name, components);
	}

	/// <summary>A blank child of a prefab, with the given components.</summary>
	public static GameObject child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Engine.loadPrefab(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The texts shown under an object, as "name: text".</summary>
	public static List<string> texts(GameObject go)
	{
		var found = new List<string>();
		// An inactive object yields nothing and its children are not visited, so a hidden branch
		// contributes no texts.
		if (!go.activeInHierarchy)
			return found;
		CCText cc = go.GetComponent<CCText>();
		TextMesh mesh = go.GetComponent<TextMesh>();
		// When an object has both components, the CCText text is used.
		if (cc != null || mesh != null)
			found.Add(go.name + ": " + (cc != null ? cc.Text : mesh.text));
		// Depth-first: a parent's text comes before its children's, in child order.
		for (int i = 0; i < go.transform.childCount; i++)
			found.AddRange(texts(go.transform.GetChild(i).gameObject));
		return found;
	}

	/// <summary>The popup in front: the newest live popup.</summary>
	public static GameObject front()
	{
		// Keeps the last match in Engine.liveObjects order, among root objects named with
		// "(Clone)" other than the managers. Returns null when none matches.
		GameObject found = null;
		foreach (GameObject go in Engine.liveObjects)
			if (go.transform.parent == null && go.name.EndsWith("(Clone)") && go != managers)
				found = go;
		return found;
	}
}
