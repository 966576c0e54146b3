/*
 * Shows a review request popup that animates in from zero scale, fills its texts with localized
 * strings, and wires three buttons to handlers. The rate button opens a URL, adds the review
 * reward to the melon balance, stores a completion flag and closes at once. The close button first
 * animates the content back to zero. Both paths end in onContentScaled, which notifies the caller
 * by message and asks PopupManager to destroy the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;



public class ReviewPopup : MonoBehaviour {
	
	private const int PLAY_POPUP_LEVEL = 1; 
	private const int LOGIN_POPUP_LEVEL = 2; 
	
	public GameObject content;
	
	public CCText titleText;
	public CCText titleText2;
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
	
	
	// Use this for initialization
	void Start () {
		
		// ScaleFrom starts content at x and y scale 0 and tweens it to its set scale over 0.5
		// seconds; z is left unchanged.
		Hashtable table = new Hashtable();
		table.Add("x",0);
		table.Add("y",0);
		table.Add("time",0.5f);
		table.Add("easetype","easeOutBack");
		iTween.ScaleFrom(content, table);
		
		// Recording this screen is what makes the Escape check in Update respond.
		Configuration.lastScreen(FlurryEvents.SCREEN_REVIEW);
		
		titleText.Font = FontLocalizer.getFont();
		titleText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		titleText.Text = Localizer.getString("reviewPopup_title");
		
		titleText2.Font = FontLocalizer.getFont();
		titleText2.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		titleText2.Text = Localizer.getString("reviewPopup_description");

		uselessButtonText.Font = FontLocalizer.getFont();
		uselessButtonText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		uselessButtonText.Text = Localizer.getString("reviewPopup_yesPleaseButton");

		// The three buttons are resolved against the HUD camera; OnDestroy unregisters the same
		// three.
		InteractionUtils.addObject(closeButton, "onClosePressed", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(uselessButton, "onRateUsPressed", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(inviteButton, "onInvitePressed", this.gameObject, Utils.getCamera("HudCam"));

	}
	
	
	public void onRateUsPressed()
	{
		SoundManager.playButton();
		Application.OpenURL("market://details?id=com.velsato.turbobugs2");
		// Adds Configuration.REVIEW_REWARD to the current melon count and saves a flag under
		// reviewRewardCompleted.
		Configuration.melons(Configuration.melons() + Configuration.REVIEW_REWARD);
		PlayerPrefs.SetInt("reviewRewardCompleted", 1);
        // Closes without the shrink tween that onClosePressed runs.
        onContentScaled();
		
	}

	public void onClosePressed()
	{
		// The recorded screen changes before the 0.5 second shrink, so a second Escape press
		// during the shrink no longer matches in Update.
		Configuration.lastScreen(FlurryEvents.SCREEN_STORE);
		SoundManager.playButton();

		Hashtable table = new Hashtable();
		table.Add("x",0);
		table.Add("y",0);
		table.Add("time",0.5f);
		table.Add("easetype","easeInBack");
		table.Add("onComplete", "onContentScaled");
		table.Add("onCompleteTarget", this.gameObject);
		
		iTween.ScaleTo(content, table);
	}
	
	private void onContentScaled()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_STORE);
		// callbackTarget must be set, because the message is sent before removePopup runs.
		this.callbackTarget.SendMessage(this.closedCallback);
		PopupManager.instance.removePopup(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Only responds while this popup is the last screen recorded, as Start sets it.
			if(Configuration.lastScreen() == FlurryEvents.SCREEN_REVIEW)
			{
				onClosePressed();
			}

		}
	}
	
	private void logFlurryEvent( string key, string param )
	{
		var parameters = new Dictionary<string, string>()
		{
			{ key, param }
		};
	}
		
	
	
	/// <summary>
	/// Undoes the three registrations made in Start once PopupManager destroys the clone.
	/// </summary>
	void OnDestroy()
	{
		InteractionUtils.removeObject(closeButton);
		InteractionUtils.removeObject(uselessButton);
		InteractionUtils.removeObject(inviteButton);
	}
}
