/*
 * Drives one store item button keyed by id. Start looks up the item's price, replaces it with
 * localized rate-us or completed text for the review reward item, shows the completed image for
 * items already owned, and registers a press handler with the HUD camera. The review reward item
 * opens the review popup and checks for completion again when it closes. Every other item goes
 * through onBuyButtonPressed, which hands the id to PurchaseOperations. OnDestroy unregisters the
 * button.
 */
using UnityEngine;
using System.Collections;

public class BuyButton : MonoBehaviour
{

	public string id;
	public VerticalScroller scroller;
	public GameObject  completedImage;
	public TextMesh costText;
	public Shader costTextNewShader;

	// Use this for initialization
	void Start ()
	{
		costText.renderer.material.shader = costTextNewShader;
		
		// get price
		string price = (string)ProductIds.PRODUCTS_PRICE[id];

		// specific check for reward
		if(id == "melonsReviewReward")
		{
			// A stored 0, or no key at all since GetInt defaults to 0, means the review reward is
			// still open.
			if(PlayerPrefs.GetInt("reviewRewardCompleted")==0)
			{
				price = Localizer.getString("buyFruits_rateUs");
				
				// Only the listed languages get a new character size while the reward is open;
				// other languages keep the size set on the TextMesh.
				if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Bulgarian ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Spanish ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Portuguese ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.French  ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Korean  ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Chinese)
				{
					costText.characterSize = 0.075f;
				}
				else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Japanese)
				{
					costText.characterSize = 0.05f;
					gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
				}
				else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Russian ||
				        Localizer.GetApplicationSystemLanguage()==SystemLanguage.Turkish    ||
				        Localizer.GetApplicationSystemLanguage()==SystemLanguage.German)
				{
					costText.characterSize = 0.07f;		
					gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
				}				
			}
			else
			{
				// This completed-text sizing is repeated in onRateUsClosed. Change both together
				// so the button looks the same whether it starts completed or becomes completed.
				price = Localizer.getString("goals_completed");
				
				if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Bulgarian ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Spanish ||
				   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Italian)
				{
					costText.characterSize = 0.08f;
				}
				else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Turkish)
				{
					costText.characterSize = 0.075f;		
				}
				else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.German)
				{
					costText.characterSize = 0.06f;	
					gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
				}
				else
				{
					costText.characterSize = 0.085f;
				}

				completedImage.SetActive(true);
			}
		}
		else if(id == "removeAds")
		{
			if(Configuration.adsRemoved())
			{
				completedImage.SetActive(true);
			}
		}

		
		if(string.IsNullOrEmpty(price))
		{
			price = Localizer.getString("buyFruits_buy");
		}
		
		costText.text = price;

		// Special interrection for reward;
		if(id == "melonsReviewReward")
		{
			InteractionUtils.addObject(gameObject, "onRateUsButtonPressed", gameObject, Utils.getCamera("HudCam"));
		}
		else
		{
			InteractionUtils.addObject(gameObject, "onBuyButtonPressed", gameObject, Utils.getCamera("HudCam"));
		}
	}

	public void onRateUsButtonPressed()
	{
		if(PlayerPrefs.GetInt("reviewRewardCompleted")==0)
		{
			SoundManager.playBuy();
			// The popup is given this object and the onRateUsClosed method name as its closed
			// callback.
			PopupManager.instance.showReviewPopup("onRateUsClosed", gameObject);		
		}
	}
	
	void onRateUsClosed()
	{
		// The button switches to its completed look only if the reward flag was set while the
		// popup was open; otherwise it stays unchanged.
		if(PlayerPrefs.GetInt("reviewRewardCompleted")!=0)
		{
			// show text "Completed"
			costText.text = Localizer.getString("goals_completed");
			
			if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Bulgarian ||
			   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Spanish ||
			   Localizer.GetApplicationSystemLanguage()==SystemLanguage.Italian)
			{
				costText.characterSize = 0.08f;
			}
			else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.Turkish)
			{
				costText.characterSize = 0.075f;		
			}
			else if(Localizer.GetApplicationSystemLanguage()==SystemLanguage.German)
			{
				costText.characterSize = 0.06f;		
				gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
			}
			else
			{
				costText.characterSize = 0.085f;
			}
			completedImage.SetActive(true);
		}
	}

	public void onBuyButtonPressed()
	{
		// Presses are ignored while the scroller reports movement, so dragging the list does not
		// start a purchase.
		if(scroller.isMoved()) return;
		
		// check for ads already removed
		if(id == "removeAds")
		{
			if(Configuration.adsRemoved())
			{
				// ad's removed already
				return;
			}
		}
		
		
		SoundManager.playBuy();
			
		switch(id)
		{
			// cherries
			case "cherries1": 
			case "cherries2": 
			case "cherries3":
			case "cherries4":
			
				// Currency is credited here only when running in the editor. On a device nothing
				// is added, and only buyProduct below runs.
				if(Application.isEditor)
					Configuration.cherries(Configuration.cherries()+(int)ProductIds.VALUES[id]);
			
				break;
		
			case "melons1": 
			case "melons2": 
			case "melons3": 
			case "melons4":  
			
				if(Application.isEditor)
					Configuration.melons(Configuration.melons()+(int)ProductIds.VALUES[id]);
			
				break;

			// Packs
			case "pack1": 
			case "pack2": 
			case "pack3":  
			
				if(Application.isEditor)
				{
					// Each pack entry is a Hashtable holding integer cherries, melons and turbos
					// counts; the turbos count is added to lightnings.
					Hashtable pack = (Hashtable)ProductIds.PACKS_VALUES[id];
				
					int cherries = (int)pack["cherries"];
					int melons   = (int)pack["melons"];
				
					int lightnings = (int)pack["turbos"];

				
					Configuration.cherries(Configuration.cherries()+cherries);
					Configuration.melons(Configuration.melons()+melons);
					Configuration.lightnings(Configuration.lightnings()+lightnings);
					
				}
				
				break;
		}
		// This runs for every id, including ids that no case of the switch matches.
		PurchaseOperations.instance.hudCam = Utils.getCamera("HudCam");
		
		PurchaseOperations.instance.buyProduct( id, 1, null, null );
		return;
	}
	
	
	public void OnDestroy()
	{
		InteractionUtils.removeObject(gameObject);
	}

	
}
