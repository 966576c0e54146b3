/*
 * Acts as a buy button for a pack of scratch cards identified by id. Start looks up the pack size
 * and price in ProductIds and shows them. A press starts a purchase whose success is reported to
 * scratchPopup as onCardsBought.
 */
using UnityEngine;
using Prime31;

public class ScratchBuyButton : MonoBehaviour {

	public GameObject scratchPopup;
	public string id;
	public CCText cardsText;
	public TextMesh costTextBox;

	private int cardsCount;
	
	
	
	void Start () {
		
		
		// id must be a key of ProductIds.VALUES; its entry is cast to the card count.
		cardsCount = (int)ProductIds.VALUES[id];
		
		cardsText.Font = FontLocalizer.getFont();
		cardsText.renderer.materials = new Material[]{FontLocalizer.getShadow()};
		cardsText.Text = cardsCount.ToString() + " " + Localizer.getString("scratchCard_scratchCards");



		string price = (string)ProductIds.PRODUCTS_PRICE[id];
		// A null or empty price falls back to the localized buy label.
		if (string.IsNullOrEmpty(price)) {
			price=Localizer.getString("buyFruits_buy");
		}

		costTextBox.text = price;
		InteractionUtils.addObject(this.gameObject, "onBuyButtonPressed", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	private void onBuyButtonPressed()
	{
		scratchPopup.SendMessage("stopScheduledTask");
		SoundManager.playBuy();
		// In the editor, the cards are added to the paid count and onCardsBought is sent at once;
		// the purchase call below still runs afterwards.
		if(Application.isEditor)
		{
			string cardType = ScratchData.CARD_TYPE_NAME[CARD_TYPE.PAID];
			Configuration.scratchCards(cardType, Configuration.scratchCards(cardType) + (int)ProductIds.VALUES[id]);
			scratchPopup.SendMessage("onCardsBought");
		}
		flurryBuyButton();
		PurchaseOperations.instance.hudCam = Utils.getCamera("HudCam");
		PurchaseOperations.instance.buyProduct(id, 1, "onCardsBought", scratchPopup);

	}

	private void flurryBuyButton()
	{
		FlurryAnalytics.logEvent(FlurryEvents.CARDS_BUY_CLICK);
	}

	void OnDestroy()
	{
		InteractionUtils.removeObject(this.gameObject);
	}
}
