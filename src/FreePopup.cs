/*
 * Shows one of two layouts, chosen by isForRate: offerwall buttons with localized titles and
 * descriptions, or a rate button that opens the market page. Start registers only the buttons of
 * the chosen layout with InteractionUtils, and OnDestroy removes the same set. Closing, by the
 * close button or Escape, sends closedCallback to callbackTarget and then removes the popup.
 */
using UnityEngine;

/// <summary>
/// Free popup.
/// </summary>
public class FreePopup : MonoBehaviour {
	
	[HideInInspector] public string closedCallback;
	[HideInInspector] public GameObject callbackTarget;
	/// <summary>
	/// Decides both the layout in Start and which buttons OnDestroy unregisters. The opener must
	/// set it before Start and keep it unchanged, or the two sets would differ.
	/// </summary>
	[HideInInspector] public bool isForRate;
	
	public GameObject offerwalls;
	public GameObject rateOptions;
	public GameObject closeButton;
	public CCText closeText;
	
	public CCText titleText;
	public CCText bee7Desc; // have a description for every button
	public CCText tapJoyDesc;
	
	public GameObject bee7Button;
	public GameObject tapjoyButton;
	
	public GameObject rateButton;
	
	/// <summary>
	/// Raises the load event.
	/// </summary>
	void Start ()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_FREE);
		
		closeText.Font = FontLocalizer.getFont();
		closeText.renderer.materials = new Material[]{FontLocalizer.getOutline(FontOutlineColor.Black)};
		closeText.Text = Localizer.getString("popup_close");
		
		// The offerwall layout hides the rate options and wires the two offerwall buttons. The
		// rate layout wires only the rate button.
		if (!isForRate)
		{
			rateOptions.SetActive(false);
			offerwalls.SetActive(true);
			
			titleText.Font = FontLocalizer.getFont();
			titleText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
			titleText.Text = Localizer.getString("freePopup_title");
			
			tapJoyDesc.Font = FontLocalizer.getFont();
			tapJoyDesc.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
			tapJoyDesc.Text = Localizer.getString("freePopup_tapjoyDesc");
			
			// load bee7 for ios and android
			bee7Button.SetActive(true);
			
			bee7Desc.Font = FontLocalizer.getFont();
			bee7Desc.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
			bee7Desc.Text = "Play and Earn";
			
			InteractionUtils.addObject(bee7Button, "onBee7Pressed", gameObject, Utils.getCamera("HudCam"));
			InteractionUtils.addObject(tapjoyButton, "onTapjoyPressed", gameObject, Utils.getCamera("HudCam"));
		}
		else
		{
			offerwalls.SetActive(false);
			rateOptions.SetActive(true);
			
			titleText.Text = "Social";
			
			// populate rate with appropriate button
			InteractionUtils.addObject(rateButton, "onRatePressed", gameObject, Utils.getCamera("HudCam"));
		}
		
		InteractionUtils.addObject(closeButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
	}
	
	/// <summary>
	/// On bee7 pressed.
	/// </summary>
	public void onBee7Pressed ()
	{
		Bee7OfferWall.show();
	}
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update ()
	{
		// Unlike the summary popups, Escape here closes without checking lastScreen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			onClosePressed();
		}
	}
	
	/// <summary>
	/// On tapjoy pressed.
	/// </summary>
	public void onTapjoyPressed ()
	{
		TapjoyOfferWall.show();
	}
	
	/// <summary>
	/// On close button pressed.
	/// </summary>
	public void onClosePressed ()
	{
		SoundManager.playButton();
		
		if (isForRate)
		{
			// In the rate layout, lastScreen is set to the scratch card screen before the callback
			// runs.
			Configuration.lastScreen(FlurryEvents.SCREEN_SCRATCH_CARD);
		}
		
		// The opener must set callbackTarget and closedCallback. The callback runs before the
		// popup is removed.
		callbackTarget.SendMessage(closedCallback);
		PopupManager.instance.removePopup(gameObject);
	}
	
	/// <summary>
	/// On rate pressed.
	/// </summary>
	public void onRatePressed ()
	{
		Application.OpenURL(Configuration.MARKET_PAGE);
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Matches the branch taken in Start. The close button is always registered, so it is
		// always removed.
		if (!isForRate)
		{
			InteractionUtils.removeObject(bee7Button);
			InteractionUtils.removeObject(tapjoyButton);
		}
		else
		{
			InteractionUtils.removeObject(rateButton);
		}
		
		InteractionUtils.removeObject(closeButton);
	}
}
