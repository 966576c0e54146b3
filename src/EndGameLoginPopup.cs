using UnityEngine;

/// <summary>
/// End game login popup.
/// </summary>
public class EndGameLoginPopup : MonoBehaviour {
	
	private const int PLAY_POPUP_LEVEL = 1; // when a player unlocks the cave after having played on
	private const int LOGIN_POPUP_LEVEL = 2; // when a player unlocks the cave after his first played
	
	public GameObject content;
	public CCText titleText;
	
	public CCText description;
	public GameObject closeButton;

	public GameObject uselessButton;
	public CCText uselessButtonText;
	
	public GameObject loginButton;
	
	public GameObject inviteButton;
	public CCText inviteButtonText;
	
	public Texture2D newTexture;
	public Renderer pictureRenderer;
	
	public string closedCallback;
	public GameObject callbackTarget;

	/// <summary>
	/// Raises the load event.
	/// </summary>
	void Start ()
	{
		iTween.ScaleFrom(content, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 0.5f,
			"easetype", "easeOutBack"));
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY_LOGIN);

		titleText.Font = FontLocalizer.getFont();
		titleText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
 		titleText.Text = Localizer.getString("loginPopup_title");

		description.Font = FontLocalizer.getFont();
		description.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        description.Text = Localizer.getString("unlockModule_description", new string[]{ZoneController.LVL_UNLOCK_CAVE.ToString()});
		
		uselessButtonText.Font = FontLocalizer.getFont();
		uselessButtonText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		uselessButtonText.Text = Localizer.getString("unlockModule_textGoButton");
		
		inviteButtonText.Font = FontLocalizer.getFont();
		inviteButtonText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		inviteButtonText.Text = Localizer.getString("friendsPopup_invite");

		pictureRenderer.material.mainTexture = newTexture;

		// The branches match the real level exactly. At level 4 and above, and at level 0, only
		// the shared texts set above are shown, and the button states are left as they are in the
		// scene.
		int lvl = LevelUtils.getRealLevel();
		if (lvl == PLAY_POPUP_LEVEL)
		{
			// At level 1 the title names level 2 as the level at which the zone can be unlocked.
			titleText.Text = Localizer.getString("unlockModule_titlePlay", new string[]{LOGIN_POPUP_LEVEL.ToString()});
			description.Text = string.Empty;
			
			uselessButton.SetActive(true);
			loginButton.SetActive(false);
			inviteButton.SetActive(false);
		}
		else if (lvl == LOGIN_POPUP_LEVEL)
		{
			uselessButton.SetActive(false);
			if (FacebookOperations.instance.isUserLoggedIn)
			{
				// The invite count "5" is a literal here and is not tied to any check in this
				// class.
				titleText.Text = Localizer.getString("unlockModule_titleInvite", new string[]{"5"});
				loginButton.SetActive(false);
				inviteButton.SetActive(true);
			}
			else
			{
				titleText.Text = Localizer.getString("unlockModule_titleLogin");
				loginButton.SetActive(true);
				inviteButton.SetActive(false);
				// Facebook's session-opened event is a static event, so this subscription outlives
				// the popup unless OnDestroy removes it.
				Prime31.FacebookManager.sessionOpenedEvent += onLoginSucceeded;
			}
		}
		else if (lvl == LOGIN_POPUP_LEVEL + 1)
		{
			// The level just after the login level unlocks the cave on its own, with no login or
			// invite needed.
			ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
			titleText.Text = Localizer.getString("unlockModule_titleUnlocked");
			description.Text = string.Empty;
			uselessButton.SetActive(true);
			loginButton.SetActive(false);
			inviteButton.SetActive(false);
		}
		
		// The useless button reuses the close handler.
		InteractionUtils.addObject(closeButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(loginButton, "onLoginPressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(uselessButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(inviteButton, "onInvitePressed", gameObject, Utils.getCamera("HudCam"));
	}
	
	/// <summary>
	/// On login pressed.
	/// </summary>
	void onLoginPressed ()
	{
		SoundManager.playButton();
		FacebookOperations.instance.realLogin(true);
	}
	
	/// <summary>
	/// On invite pressed.
	/// </summary>
	void onInvitePressed ()
	{
		SoundManager.playButton();
		
		// Removed first, so repeated presses hold one subscription each. The
		// success handler removes them, and OnDestroy covers the failure path.
		Prime31.FacebookManager.dialogCompletedWithUrlEvent -= onInviteDialogSuccess;
		Prime31.FacebookManager.dialogFailedEvent -= onInviteDialogFailed;
		Prime31.FacebookManager.dialogCompletedWithUrlEvent += onInviteDialogSuccess;
		Prime31.FacebookManager.dialogFailedEvent += onInviteDialogFailed;
		FacebookOperations.instance.openInviteDialog();
		
		logFlurryEvent(FlurryEvents.WITH_INVITE, FlurryEvents.CLICKED);
	}
	
	/// <summary>
	/// On close pressed.
	/// </summary>
	public void onClosePressed ()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
		SoundManager.playButton();
		
		iTween.ScaleTo(content, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 0.5f,
			"easetype", "easeInBack",
			"onComplete", "onContentScaled",
			"onCompleteTarget", gameObject));
		// The login and invite close events are logged only at the login level. Which one is
		// logged depends on the form shown: the login button or the invite button.
		if (LevelUtils.getRealLevel() == LOGIN_POPUP_LEVEL)
		{
			if (loginButton.activeSelf)
			{
				logFlurryEvent(FlurryEvents.WITH_LOGIN, FlurryEvents.CLOSED);
			}
			else
			{
				logFlurryEvent(FlurryEvents.WITH_INVITE, FlurryEvents.CLOSED);
			}
		}
	}
	
	/// <summary>
	/// Raises the content scaled event.
	/// </summary>
	void onContentScaled ()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
		// Both fields must be set before the popup closes, or SendMessage has nothing to call.
		callbackTarget.SendMessage(closedCallback);
		PopupManager.instance.removePopup(gameObject);
	}
	
	#region callbacks
	
	/// <summary>
	/// Raises the login succeeded event.
	/// </summary>
	void onLoginSucceeded ()
	{
		Prime31.FacebookManager.sessionOpenedEvent -= onLoginSucceeded;
		ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
		// The cave is unlocked before closing, so the end-game screen's onLoginClosed already sees
		// it as unlocked.
		onClosePressed();
		logFlurryEvent(FlurryEvents.WITH_LOGIN, FlurryEvents.SUCCEEDED);
	}
	
	/// <summary>
	/// Raises the invite dialog success event.
	/// </summary>
	/// <param name="url">URL.</param>
	void onInviteDialogSuccess (string url)
	{
		Prime31.FacebookManager.dialogCompletedWithUrlEvent -= onInviteDialogSuccess;
		Prime31.FacebookManager.dialogFailedEvent -= onInviteDialogFailed;
		
		ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
		onClosePressed();
		logFlurryEvent(FlurryEvents.WITH_INVITE, FlurryEvents.SUCCEEDED);
	}
	
	/// <summary>
	/// Raises the invite dialog failed event.
	/// </summary>
	/// <param name="error">Error.</param>
	void onInviteDialogFailed (Prime31.P31Error error)
	{
	}
	#endregion
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update ()
	{
		// Escape only acts while this popup is the last screen recorded, so a popup stacked on top
		// keeps the key.
		if (Input.GetKeyDown(KeyCode.Escape) && Configuration.lastScreen() == FlurryEvents.SCREEN_SUMMARY_LOGIN)
		{
			onClosePressed();
		}
	}
	
	/// <summary>
	/// Logs the flurry event.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="param">Parameter.</param>
	void logFlurryEvent (string key, string param)
	{
		var parameters = new System.Collections.Generic.Dictionary<string, string>();
		parameters[key] = param;
		Prime31.FlurryAnalytics.logEvent(FlurryEvents.CAVE_UNLOCK_POPUP, parameters, false);
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Removing a handler that was never added has no effect, so all three are removed whatever
		// branch ran.
		Prime31.FacebookManager.dialogCompletedWithUrlEvent -= onInviteDialogSuccess;
		Prime31.FacebookManager.dialogFailedEvent -= onInviteDialogFailed;
		Prime31.FacebookManager.sessionOpenedEvent -= onLoginSucceeded;
		
		InteractionUtils.removeObject(closeButton);
		InteractionUtils.removeObject(uselessButton);
		InteractionUtils.removeObject(loginButton);
		InteractionUtils.removeObject(inviteButton);
	}
}
