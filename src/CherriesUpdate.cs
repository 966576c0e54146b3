/*
 * Keeps a cherries counter label in step with Configuration by polling it each frame and redrawing
 * only when the count changes. It also moves an optional icon to sit just after the last digit.
 * With makeButton set, the label opens the store popup, and when the store closes it restores the
 * last-screen value recorded at Start.
 */
using UnityEngine;

public class CherriesUpdate : MonoBehaviour
{
	public bool     makeButton;
	public CCText    cherriesText;
	public Transform iconToReposition;
	
	private int     oldCherries;
	private string  lastScreen;
	// distance between last char in number and icon
	private float offsetFromLastChar = 0.75f;
	
	// Use this for initialization
	void Start ()
	{
		lastScreen   = Configuration.lastScreen();
		cherriesText.Text  = Utils.intToString(Configuration.cherries());
		oldCherries  = Configuration.cherries();
		
		repositionIcon();
		
		if(makeButton)
		{
			InteractionUtils.addObject(this.gameObject,"onStorePressed",this.gameObject, Utils.getCamera("HudCam"));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Comparing against the cached count avoids rebuilding the text and the icon position
		// every frame.
		if(oldCherries!=Configuration.cherries())
		{
			cherriesText.Text = Utils.intToString(Configuration.cherries());	
		
			oldCherries = Configuration.cherries();
			
			repositionIcon();
		}
	}
	
	public void onStorePressed()
	{
		SoundManager.playButton();
		
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		
		PopupManager.instance.showStorePopup("onStoreClosed", this.gameObject, false);
	}
	
	public void onStoreClosed()
	{
		Configuration.lastScreen(lastScreen);
	}
	
	void repositionIcon()
	{
		if(iconToReposition==null) return;
		
		float textLength=0;
		char currentCharacter;
		CCFont spriteFont = cherriesText.Font;
		string cherriesTextString = cherriesText.Text;
		
		// Each character adds its glyph width plus xOffset, and a space also adds spaceAdvance.
		// For example, two glyphs of width 0.5 and xOffset 0.1 sum to 1.2, and the 0.75 gap below
		// makes 1.95.
		for(int i=0; i<cherriesTextString.Length; i++)
		{
			currentCharacter = cherriesTextString[i];
			CCFont.Char c = spriteFont[currentCharacter];
			
			textLength += c.width; 
			
			textLength += c.xOffset;

			
			// check for space
			if(currentCharacter==' ')
			{
				textLength += spriteFont.spaceAdvance;
			}
		}	
		
		textLength += offsetFromLastChar;
		
		iconToReposition.position = new Vector3(cherriesText.transform.position.x+textLength, iconToReposition.position.y, iconToReposition.position.z);
	}

	void OnDestroy()
	{
		if(makeButton)
		{
			InteractionUtils.removeObject(this.gameObject);
		}		
	}	
}
