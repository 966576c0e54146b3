/*
 * Creates, stacks and destroys the game's popup windows from prefabs assigned in the inspector,
 * and exposes one shared manager through a static field. Each show method writes its arguments
 * onto the component of the prefab itself and then instantiates that prefab, so the clone starts
 * with those values. Fields that a method does not set keep whatever an earlier call left on the
 * prefab. Each clone is appended to a list and placed by its position in that list. A flag tracks
 * whether any popup is open. removePopup destroys one popup and clearPopups destroys them all; the
 * main menu, pause and end game popups always clear first, and the others clear on request or
 * stack.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manages popups in the game
/// </summary>
public class PopupManager : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake to run; static callers such as isPopupActive and the popups' own
    /// close handlers reach the manager through it.
    /// </summary>
    public static PopupManager instance;
    
    /// <summary>
    /// True while the list holds at least one popup; every show method sets it, clearPopups clears
    /// it, and removePopup clears it once the list is empty.
    /// </summary>
    private bool popupActive = false;
    
    /// <summary>
    /// Each show method calls GetComponent directly on one of these prefabs, so the prefab must be
    /// assigned in the inspector before that method is called.
    /// </summary>
    public GameObject mainMenuPrefab;
    public GameObject settingsPopupPrefab;
    public GameObject statisticsPopupPrefab;
    public GameObject pausePopupPrefab;
    public GameObject continuePopupPrefab;
    public GameObject yesNoPopupPrefab;
    public GameObject endGamePopupPrefab;
    public GameObject storePopupPrefab;
    public GameObject upgradesPopupPrefab;
    public GameObject goalsPopupPrefab;
    public GameObject completedGoalsPopupPrefab;
    public GameObject okPopupPrefab;
    public GameObject sorryPopupPrefab;
    public GameObject bonusPrefab;
    public GameObject freePopupPrefab;
    public GameObject coinSurprisePrefab;
    public GameObject chooseBugPopupPrefab;
    public GameObject friendsPopupPrefab;
    public GameObject treasureBoxPopupPrefab;
    public GameObject sharePopupPrefab;
    public GameObject loginPopupPrefab;
    public GameObject reviewPopupPrefab;
    public Camera hudCam;
    
    /// <summary>
    /// Base depth for the first popup; each clone goes to Z_ORDER - popups.Count * 2, so with zero,
    /// one and two popups open the new one lands at z = -4, -6 and -8.
    /// </summary>
    private float Z_ORDER = -4.0f;
    /// <summary>
    /// Open popup clones in creation order; Count sets the next popup's z offset and decides when
    /// the active flag turns off.
    /// </summary>
    private List<GameObject> popups = new List<GameObject>();
	
	
	
	
	/// <summary>
	/// A later instance only logs a message and leaves instance pointing at the first one; the
	/// later component itself stays in the scene.
	/// </summary>
	void Awake () {
        if (instance)
        {
            print("Only one instance of the PopUpManager script in a scene is allowed");
            return;
        }
        instance = this;		
	}
	
	
	/// <summary>
	/// Reads through the static instance, so a manager whose Awake has run must exist; if there is
	/// none, instance is null and the call throws.
	/// </summary>
	public static bool isPopupActive()
    {
        return instance.popupActive;
    }

    
    /// <summary>
    /// Shows the main menu popup.
    /// </summary>
    public void showMainMenu(string closedCallback, GameObject callbackTarget)
    {
        // The main menu always replaces whatever is open; the list is empty afterwards, so the
        // menu gets z = -4.
        clearPopups();
        MainMenuPopup mainMenu = mainMenuPrefab.GetComponent<MainMenuPopup>();
        mainMenu.closedCallback = closedCallback;
        mainMenu.callbackTarget = callbackTarget; 
        // The clone copies the callback fields just written to the prefab component; z is computed
        // from the count before the Add below.
        GameObject go = (GameObject) Instantiate(mainMenuPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    /// <summary>
    /// Shows the scratch coin surprise popup, due to clicking the "bonus" button on main menu
    /// </summary>
	/// <param name="clearPops">If set to <c>true</c> clear pops, should be set to false only when this popup is created due to clicking the "bonus" button while pause is opened</param>
	public void showCoinPopup(string closedCallback, GameObject callbackTarget, bool clearPops)
    {
        // When false, open popups stay and this one is placed beyond them: with one popup open it
        // lands at z = -6.
        if (clearPops)
        {
            clearPopups();
        }
        ScratchPopup coinScratch = coinSurprisePrefab.GetComponent<ScratchPopup>();
        coinScratch.closedCallback = closedCallback;
        coinScratch.callbackTarget = callbackTarget;
        GameObject go = (GameObject)Instantiate(coinSurprisePrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    /// <summary>
    /// Shows the hero chooser popup.
    /// </summary>
    public void showChooseBugPopup(string closedCallback, GameObject closeCallbackTarget, bool fromSummary, LevelController lvlController, bool clearPops, string tryAgainCallback, GameObject tryAgainCallbackTarget)
    {
        // Same clear-or-stack choice as showCoinPopup; the summary flag, level controller and
        // try-again callback pair are copied to the clone along with the close callback and its
        // target.
        if (clearPops)
        {
            clearPopups();
        }
        HeroChooserPopup heroChooserPopup = chooseBugPopupPrefab.GetComponent<HeroChooserPopup>();
        heroChooserPopup.closedCallback = closedCallback;
        heroChooserPopup.closeCallbackTarget = closeCallbackTarget;
        heroChooserPopup.fromSummary = fromSummary;
        heroChooserPopup.levelController = lvlController;
        heroChooserPopup.tryAgainCallback = tryAgainCallback;
        heroChooserPopup.tryAgainCallbackTarget = tryAgainCallbackTarget;
        GameObject go = (GameObject)Instantiate(chooseBugPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }
	
	
	/// <summary>
    /// Shows the settings popup.
    /// </summary>
    public void showSettingsPopup(string closedCallback, GameObject callbackTarget)
    {
        // Never clears, so settings opens beyond whichever popup is already showing and later
        // closes on its own through removePopup.
        SettingsMenuPopup settingsMenu = settingsPopupPrefab.GetComponent<SettingsMenuPopup>();
        settingsMenu.closedCallback = closedCallback;
        settingsMenu.callbackTarget = callbackTarget; 
        GameObject go = (GameObject)Instantiate(settingsPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }



    /// <summary>
    /// Like settings, this popup only stacks and passes just a close callback name and its target.
    /// </summary>
    public void showStatisticsPopup(string closedCallback, GameObject callbackTarget)
    {
        StatisticsPopup statisticsPopup = statisticsPopupPrefab.GetComponent<StatisticsPopup>();
        statisticsPopup.closedCallback = closedCallback;
        statisticsPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(statisticsPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }
	

    /// <summary>
    /// Stacks without clearing; it receives only the close callback and its target.
    /// </summary>
    public void showGoalsPopup(string closedCallback, GameObject callbackTarget)
    {
        GoalsPopup goalsPopup = goalsPopupPrefab.GetComponent<GoalsPopup>();
        goalsPopup.closedCallback = closedCallback;
        goalsPopup.callbackTarget = callbackTarget;
		
        GameObject go = (GameObject)Instantiate(goalsPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    /// <summary>
    /// Stacks without clearing; it receives only the close callback and its target.
    /// </summary>
    public void showCompletedGoalsPopup(string closedCallback, GameObject callbackTarget)
    {
        CompletedGoalsPopup completedGoalsPopup = completedGoalsPopupPrefab.GetComponent<CompletedGoalsPopup>();
        completedGoalsPopup.closedCallback = closedCallback;
        completedGoalsPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(completedGoalsPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }
    /// <summary>
    /// Shows the store popup.
    /// </summary>
    /// <param name="scrollToMelons">If set to <c>true</c> scroll to melons.</param>
    public void showStorePopup(string closedCallback, GameObject callbackTarget, bool scrollToMelons)
    {
        StorePopup storePopup = storePopupPrefab.GetComponent<StorePopup>();
        storePopup.closedCallback = closedCallback;
        storePopup.callbackTarget = callbackTarget;
        // scrollToMelons is stored on the prefab like the callbacks, so the clone starts with the
        // requested value.
        storePopup.scrollToMelons = scrollToMelons;
        GameObject go = (GameObject)Instantiate(storePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    /// <summary>
    /// Takes the same arguments in the same order as showChooseBugPopup and fills the matching
    /// fields on UpgradesPopup, with the same clear-or-stack choice.
    /// </summary>
    public void showUpgradesPopup(string closedCallback, GameObject closeCallbackTarget, bool fromSummary, LevelController lvlController, bool clearPops, string tryAgainCallback, GameObject tryAgainCallbackTarget)
    {
        if (clearPops)
        {
            clearPopups();
        }
        UpgradesPopup upgradesPopup = upgradesPopupPrefab.GetComponent<UpgradesPopup>();
        upgradesPopup.closedCallback = closedCallback;
        upgradesPopup.closeCallbackTarget = closeCallbackTarget;
        upgradesPopup.levelController = lvlController;
        upgradesPopup.fromSummary = fromSummary;
        upgradesPopup.tryAgainCallback = tryAgainCallback;
        upgradesPopup.tryAgainCallbackTarget = tryAgainCallbackTarget;

        GameObject go = (GameObject)Instantiate(upgradesPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    public void showPausePopup(int distancePassed, int cherries, int redCherries, int greenCherries, int magnets, int usedMelons, int usedFlashes, int maxDistanceNoCherries, int maxCombos, string closedCallback, GameObject callbackTarget)
    {
        // Pause always starts from an empty list, so it sits at z = -4, and a popup opened from it
        // without clearing lands at -6.
        clearPopups();
        PausePopup pausePopup = pausePopupPrefab.GetComponent<PausePopup>();
        pausePopup.closedCallback = closedCallback;
        pausePopup.callbackTarget = callbackTarget;
        // The run counters go to a second component, PauseGoals, on the same prefab; Instantiate
        // copies both components to the clone.
        PauseGoals goals = pausePopupPrefab.GetComponent<PauseGoals>();
        goals.distancePassed = distancePassed;
        goals.cherries = cherries;
        goals.redCherries = redCherries;
        goals.greenCherries = greenCherries;
        goals.magnets = magnets;
        goals.usedMelons = usedMelons;
        goals.usedFlashes = usedFlashes;
        goals.maxDistanceNoCherries = maxDistanceNoCherries;
        goals.maxCombos = maxCombos;

        GameObject go = (GameObject)Instantiate(pausePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    /// <summary>
    /// melonsPrice goes to the popup's priceMelons field; unlike most popups, this one takes
    /// separate yes and no callback names, both paired with the single callbackTarget.
    /// </summary>
    public void showContinuePopup(int melonsPrice, string yesCallback, string noCallback, GameObject callbackTarget, bool clearPops)
    {
        if (clearPops)
        {
            clearPopups();
        }
        ContinuePopup continuePopup = continuePopupPrefab.GetComponent<ContinuePopup>();
        continuePopup.priceMelons = melonsPrice;
        continuePopup.yesCallback = yesCallback;
        continuePopup.noCallback = noCallback;
        continuePopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(continuePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    /// <summary>
    /// Same clear-or-stack choice as the other optional-clear methods; the message text and both
    /// callback names are stored for YesNoPopup.
    /// </summary>
    public void showYesNoPopup(string message, string yesCallback, string noCallback, GameObject callbackTarget, bool clearPops)
    {
        if (clearPops)
        {
            clearPopups();
        }
        YesNoPopup yesNoPopup = yesNoPopupPrefab.GetComponent<YesNoPopup>();
        yesNoPopup.message = message;
        yesNoPopup.yesCallback = yesCallback;
        yesNoPopup.noCallback = noCallback;
        yesNoPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(yesNoPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    /// <summary>
    /// Stacks without clearing and returns the clone, which a caller can later pass to removePopup
    /// to close exactly this popup.
    /// </summary>
    public GameObject showOkPopup(string message, string closedCallback, GameObject callbackTarget)
    { 
        OkPopup okPopup = okPopupPrefab.GetComponent<OkPopup>();
        okPopup.message = message;
        okPopup.closedCallback = closedCallback;
        okPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(okPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
        return go;
    }


    /// <summary>
    /// The message and callbacks are written to the OkPopup on sorryPopupPrefab, the one instantiated.
    /// </summary>
    public GameObject showSorryPopup(string message, string closedCallback, GameObject callbackTarget)
    {
        // Reuses the OkPopup fields and returns the clone, as showOkPopup does.
        OkPopup okPopup = sorryPopupPrefab.GetComponent<OkPopup>();
        okPopup.message = message;
        okPopup.closedCallback = closedCallback;
        okPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(sorryPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
        return go;
    }


    /// <summary>
    /// melonsToGive is only stored on the popup; the manager itself changes no balance.
    /// </summary>
    public void showBonusPopup(int melonsToGive, string closedCallback, GameObject callbackTarget)
    {
        BonusPopup bonusPopup = bonusPrefab.GetComponent<BonusPopup>();
        bonusPopup.closedCallback = closedCallback;
        bonusPopup.callbackTarget = callbackTarget;
        bonusPopup.melonsToGive = melonsToGive;
        GameObject go = (GameObject)Instantiate(bonusPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    public void showFreePopup(bool isForRate, string closedCallback, GameObject callbackTarget)
    {
        // isForRate is copied to the clone in the same way as the callbacks.
        FreePopup freePopup = freePopupPrefab.GetComponent<FreePopup>();
        freePopup.closedCallback = closedCallback;
        freePopup.callbackTarget = callbackTarget;
        freePopup.isForRate = isForRate;
        GameObject go = (GameObject)Instantiate(freePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    public void showFriendsPopup(string closedCallback, GameObject callbackTarget)
    {
        FriendsPopup friendsPopup = friendsPopupPrefab.GetComponent<FriendsPopup>();
        friendsPopup.closedCallback = closedCallback;
        friendsPopup.callbackTarget = callbackTarget;
        
        GameObject go = (GameObject)Instantiate(friendsPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }


    /// <summary>
    /// Always clears first, then sets only the level controller and the try-again callback pair;
    /// EndGamePopup receives no close callback from this method.
    /// </summary>
    public void showEndGamePopup(LevelController lvlController, string tryAgainCallback, GameObject tryAgainCallbackTarget)
    {
        clearPopups();
        EndGamePopup endGamePopup = endGamePopupPrefab.GetComponent<EndGamePopup>();
        endGamePopup.levelController = lvlController;
        endGamePopup.tryAgainCallback = tryAgainCallback;
        endGamePopup.tryAgainCallbackTarget = tryAgainCallbackTarget;

        GameObject go = (GameObject)Instantiate(endGamePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    public void showTreasureBoxPopup(int boxes, string closedCallback, GameObject callbackTarget)
    {
        TreasureBoxPopup treasureBoxPopup = treasureBoxPopupPrefab.GetComponent<TreasureBoxPopup>();
        treasureBoxPopup.closedCallback = closedCallback;
        treasureBoxPopup.callbackTarget = callbackTarget;
        treasureBoxPopup.boxes = boxes;

        GameObject go = (GameObject)Instantiate(treasureBoxPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
    }

    /// <summary>
    /// Configures the EndGameLoginPopup component found on sharePopupPrefab and instantiates that
    /// prefab; loginPopupPrefab is used only by showLoginPopup.
    /// </summary>
    public void showEndGameLoginPopup(string closedCallback, GameObject callbackTarget)
    {
        EndGameLoginPopup loginPopup = sharePopupPrefab.GetComponent<EndGameLoginPopup>();
        loginPopup.closedCallback = closedCallback;
        loginPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(sharePopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
        
    }

    public void showLoginPopup(string closedCallback, GameObject callbackTarget)
    {
        // Stacks without clearing and passes the close callback and its target.
        LoginPopup loginPopup = loginPopupPrefab.GetComponent<LoginPopup>();
        loginPopup.closedCallback = closedCallback;
        loginPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(loginPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;
        
    }

    public void showReviewPopup(string closedCallback, GameObject callbackTarget)
    {
        // Stacks without clearing; ReviewPopup later calls removePopup on itself after sending
        // closedCallback.
        ReviewPopup reviewPopup = reviewPopupPrefab.GetComponent<ReviewPopup>();
        reviewPopup.closedCallback = closedCallback;
        reviewPopup.callbackTarget = callbackTarget;

        GameObject go = (GameObject)Instantiate(reviewPopupPrefab, new Vector3(0, 0, Z_ORDER - popups.Count * 2), Quaternion.identity);
        popups.Add(go);
        popupActive = true;

    }

    /// <summary>
    /// Removes the popup.
    /// </summary>
    public void removePopup(GameObject go)
    {
		// Matches by reference and removes only the first match; a GameObject that is not in the
		// list, such as one already dropped by clearPopups, is neither destroyed nor removed.
		for (int i = 0; i < popups.Count; ++i) {
			GameObject popup = popups[i];
            if (popup == go)
            {
                // Destroy takes effect at the end of the frame, but RemoveAt drops the entry at
                // once, so Count already excludes it when the next popup's z is computed.
                Destroy(popup);
                popups.RemoveAt(i);
                // Stops at the first match instead of continuing over indices that RemoveAt has
                // shifted.
                break;
            }
		}
        // The flag follows the list: with two popups open, removing one leaves it true, and
        // removing the last one sets it false.
        if (popups.Count == 0)
        {
            popupActive = false;
        }

    }
    

    /// <summary>
    /// Clears the popups.
    /// </summary>
	public void clearPopups() {
        // The flag turns false first; each clone is handed to Destroy and the list is emptied, so
        // the next popup starts again at z = -4.
        popupActive = false;
        for (int i = 0; i < popups.Count; ++i)
        {
            Destroy(popups[i]);
        }
        popups.Clear();
	}
}
