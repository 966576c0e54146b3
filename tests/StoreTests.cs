/*
 * Checks store and card-pack purchases against the billing and configuration hooks. The store
 * helper adds a scroller and buy buttons with the given ids to the store prefab and hides their
 * completed marks. It then shows the store with no callback and runs one frame, so tests can find
 * each button by name. Billing stays unpaid until a test calls answerPaid, which lets tests
 * compare melon counts and recorded requests before and after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	static void store(params string[] ids)
	{
		GameObject prefab = PopupManager.instance.storePopupPrefab;
		// These are added to the prefab, so the store popup shown afterwards carries the scroller
		// and the buttons.
		Engine.addComponent(prefab, typeof(VerticalScroller));
		foreach (string id in ids)
		{
			var b = (BuyButton)Engine.addComponent(Scene.child(prefab, id), typeof(BuyButton));
			b.id = id;
			// The mark is hidden first, so an active mark after showing can only come from the
			// button's own state.
			b.completedImage.SetActive(false);
		}
		PopupManager.instance.showStorePopup("", null, false);
		Engine.frame();
	}

	[Fact]
	public void productPaidOnlyWhenBillingPays()
	{
		store("melons1");
		GameObject buy = GameObject.Find("melons1");
		Assert.Equal("Buy", buy.GetComponent<BuyButton>().costText.text);
		int melons = Configuration.melons();
		// The unpaid tap adds no melons. After answerPaid the second tap adds ten, and both taps
		// count among the two requests.
		tap(buy);
		Assert.Equal(melons, Configuration.melons());
		StoreBilling.answerPaid(true);
		tap(buy);
		Assert.Equal(melons + 10, Configuration.melons());
		Assert.Equal(2, StoreBilling.requests.Count);
	}

	[Fact]
	public void reviewRewardTakenOnce()
	{
		store("melonsReviewReward");
		GameObject buy = GameObject.Find("melonsReviewReward");
		BuyButton button = buy.GetComponent<BuyButton>();
		Assert.Equal("Rate us", button.costText.text);
		int melons = Configuration.melons();
		// Escaping the review popup gives no reward. After 0.6 seconds the store is back in front,
		// and tapping again reopens the review.
		tap(buy);
		Assert.NotNull(front<ReviewPopup>());
		escape();
		Engine.runSeconds(0.6f);
		Assert.NotNull(front<StorePopup>());
		tap(buy);
		// Only this button opens the single market link, pays 100 melons and marks the store
		// button completed.
		tap(front<ReviewPopup>().uselessButton);
		Assert.StartsWith("market://", Application.openedUrls.Single());
		Assert.Equal(melons + 100, Configuration.melons());
		Assert.NotNull(front<StorePopup>());
		Assert.Equal("Completed", button.costText.text);
		Assert.True(button.completedImage.activeSelf);
		// Once the button is completed, a tap neither reopens the review nor pays again.
		tap(buy);
		Assert.Null(front<ReviewPopup>());
		Assert.Equal(melons + 100, Configuration.melons());
	}

	[Fact]
	public void cardPackBought()
	{
		GameObject prefab = PopupManager.instance.coinSurprisePrefab;
		// The scratch popup is the coin prefab itself. After the paid tap, a scratch popup in
		// front shows the 5 paid cards.
		var b = (ScratchBuyButton)Engine.addComponent(Scene.child(prefab, "cards1"), typeof(ScratchBuyButton));
		b.id = "cards1";
		b.scratchPopup = prefab;
		PopupManager.instance.showCoinPopup("", null, true);
		Engine.frame();
		GameObject buy = GameObject.Find("cards1");
		Assert.Equal("5 scratch cards", buy.GetComponent<ScratchBuyButton>().cardsText.Text);
		StoreBilling.answerPaid(true);
		tap(buy);
		Assert.Equal(5, Configuration.scratchCards("Paid"));
		Assert.Equal("5", front<ScratchPopup>().cardsText.Text);
		Assert.Contains(Prime31.FlurryAnalytics.events, e => e.name == FlurryEvents.CARDS_BUY_CLICK);
	}

	[Fact]
	public void removedAdsAndScrollingIgnoreTaps()
	{
		// Ads are already removed, so the remove-ads button shows as completed and its tap sends
		// no billing request.
		Configuration.adsRemoved(true);
		StoreBilling.answerPaid(true);
		store("removeAds", "cherries1");
		GameObject removeAds = GameObject.Find("removeAds"), cherries = GameObject.Find("cherries1");
		Assert.True(removeAds.GetComponent<BuyButton>().completedImage.activeSelf);
		tap(removeAds);
		// Moving the content between taps makes the next cherries tap be taken as a scroll and
		// dropped. With no further move, the tap after it reaches billing as the only request.
		front<VerticalScroller>().content.position = new Vector3(0, 1, 0);
		tap(cherries);
		Assert.Empty(StoreBilling.requests);
		tap(cherries);
		Assert.Equal("cherries1", StoreBilling.requests.Single().productId);
	}
}
