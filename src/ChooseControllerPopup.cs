/*
 * Asks the player to pick swipe or tilt control. Start localizes the three labels and registers
 * both buttons, each with a Hashtable naming that button's id. The first press unregisters both
 * buttons and highlights the chosen one. After a one-second pause it notifies the opener and asks
 * PopupManager to remove the popup.
 */
using UnityEngine;
using System.Collections;

public class ChooseControllerPopup : MonoBehaviour
{

	public SelectableButton swipeButton;	
	public SelectableButton tiltButton;	
	
	public string closedCallback;
	public GameObject callbackTarget;
	
	public CCText    chooseControllerText;
	public CCText    tiltText;
	public CCText    swipeText;
	
	// Use this for initialization
	void Start ()
	{
		chooseControllerText.Font        = FontLocalizer.getFont();
		chooseControllerText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		
		chooseControllerText.Text = Localizer.getString("settings_chooseController");
		
		
		tiltText.Font        = FontLocalizer.getFont();
		tiltText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.White)};
		
		tiltText.Text = Localizer.getString("settings_tilt");
	
		swipeText.Font        = FontLocalizer.getFont();
		swipeText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.White)};
		
		swipeText.Text = Localizer.getString("settings_swipe");
	
	
		InteractionUtils.addObject(swipeButton.gameObject, 
								  "onButtonPressed",
						          this.gameObject, Utils.getCamera("HudCam"), new Hashtable{{"buttonId", swipeButton.id}}, true);
		
		InteractionUtils.addObject(tiltButton.gameObject, 
								  "onButtonPressed",
						          this.gameObject, Utils.getCamera("HudCam"), new Hashtable{{"buttonId", tiltButton.id}}, true);		
	}
	
	
	IEnumerator onButtonPressed(Hashtable par)
	{
		SoundManager.playButton();
		
		// Both buttons are unregistered before the one-second wait, so no second press is handled
		// during it.
		InteractionUtils.removeObject(swipeButton.gameObject);
		InteractionUtils.removeObject(tiltButton.gameObject);
		
		// Any id other than the swipe button's counts as tilt.
		if((string)par["buttonId"] == swipeButton.id)
		{
			swipeButton.select(true);
			tiltButton.select(false);
		}
		else
		{
			swipeButton.select(false);
			tiltButton.select(true);			
		}
		yield return new WaitForSeconds(1.0f);
		
		callbackTarget.SendMessage(closedCallback);
		PopupManager.instance.removePopup(gameObject);
	}
	
	void OnDestroy()
	{
		// Removes both registrations again in case the popup is destroyed before either button is
		// pressed.
		InteractionUtils.removeObject(swipeButton.gameObject);
		InteractionUtils.removeObject(tiltButton.gameObject);
	}
}
