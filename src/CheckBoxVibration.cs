/*
 * Settings checkbox for vibration. Each click inverts the stored vibration flag and the check mark
 * follows it. Start localizes the label, shows the saved state and registers the click with the
 * HUD camera.
 */
using UnityEngine;

public class CheckBoxVibration : MonoBehaviour
{

	public GameObject check;
	public CCText    text;
	
	// Use this for initialization
	void Start ()
	{
		text.Font        = FontLocalizer.getFont();
		text.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
		
		text.Text = Localizer.getString("settingsPopup_vibration");
		
		updateIcons();
		
		InteractionUtils.addObject(gameObject, "onCheckClick", gameObject, Utils.getCamera("HudCam"));
	}

	void onCheckClick()
	{
		Configuration.vibration(!Configuration.vibration());
		
		updateIcons();
		
		SoundManager.playButton();
	}
	
	void updateIcons()
	{
		if(Configuration.vibration())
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
