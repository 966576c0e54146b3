/*
 * Settings checkbox for notifications. A click flips the stored flag, passes the new value to
 * LocalNotificationsOperations, and shows the check mark only while the flag is on. Start sets the
 * label and the initial mark.
 */
using UnityEngine;

public class CheckBoxNotification : MonoBehaviour
{

	public GameObject check;
	public CCText    text;
	
	// Use this for initialization
	void Start ()
	{
		text.Font        = FontLocalizer.getFont();
		text.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		
		text.Text = Localizer.getString("settingsPopup_notifications");
		
		updateIcons();
		
		InteractionUtils.addObject(gameObject, "onCheckClick", gameObject, Utils.getCamera("HudCam"));
	}

	void onCheckClick()
	{
		Configuration.notifications(!Configuration.notifications());
		
		// The flag is read back after writing, so the value passed on is the one just stored.
		LocalNotificationsOperations.instance.enableNotifications(Configuration.notifications());
		
		updateIcons();
		
		SoundManager.playButton();
	}
	
	void updateIcons()
	{
		if(Configuration.notifications())
		{
			check.SetActive(true);
		}
		else
		{
			check.SetActive(false);
		}
	}	
	
	void OnDestroy()
	{
		InteractionUtils.removeObject(gameObject);		
	}	
}
