/*
 * Shows a daily bonus popup. Start localizes every label, turns on as many day ticks as melons
 * granted, and registers the OK button with the HUD camera. Pressing OK notifies the opener by
 * message, then asks PopupManager to remove the popup. OnDestroy unregisters the button.
 */
using UnityEngine;

public class BonusPopup : MonoBehaviour
{
	public CCText[]    dayTexts;
	public GameObject[] ticks;
	
	public int     melonsToGive;
	public string closedCallback;
	public GameObject callbackTarget;
	
	public CCText    bonusText;
	public CCText    messageText;
	public CCText    okText;
	
	public GameObject okButton;
	
	// Use this for initialization
	void Start () 
	{
		for(int i=0; i<dayTexts.Length; i++)
		{
			CCText text = dayTexts[i];
			
			text.Font        = FontLocalizer.getFont();
			text.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
			
			// Day labels are numbered from one, so index 0 is shown as day 1, index 1 as day 2,
			// and so on.
			text.Text = Localizer.getString("bonusPopup_day", new string[]{(i+1).ToString()});
			
		}

		for(int i=0; i<melonsToGive; i++)
		{
			// Ticks are indexed by day, so melonsToGive must not exceed ticks.Length, or this
			// indexing throws.
			ticks[i].SetActive(true);
		}
		
		
		bonusText.Font        = FontLocalizer.getFont();
		bonusText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
		
		bonusText.Text = Localizer.getString("bonusPopup_bonus");
		
		
		messageText.Font        = FontLocalizer.getFont();
		messageText.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		
		messageText.Text = Localizer.getString("bonusPopup_message", new string[]{(melonsToGive).ToString()});
		
		okText.Font        = FontLocalizer.getFont();
		okText.renderer.materials = new Material[]{FontLocalizer.getOutline(FontOutlineColor.Black)};
		
		okText.Text = Localizer.getString("popup_ok");
		
		InteractionUtils.addObject(okButton, "onOkPressed", gameObject, Utils.getCamera("HudCam"));		
	}
	
	public void onOkPressed()
	{
		SoundManager.playButton();
		
		callbackTarget.SendMessage(closedCallback);
		PopupManager.instance.removePopup(gameObject);
	}

	
	void OnDestroy()
	{
		InteractionUtils.removeObject(okButton);
	}
}
