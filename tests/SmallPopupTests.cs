/*
 * Drives the small popups through the shared popup manager. Each test wires up or shows a popup,
 * runs one engine frame, takes the popup now in front, then taps its buttons or sends escape. It
 * then checks the texts shown, the callback count, the URLs opened, the offer-wall counts and the
 * last screen. A call recorder from the popup stack tests counts how often the callback named
 * "closed" reaches its game object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallPopupTests : SceneTest
{
	[Fact]
	public void bonusShowsThreeOfSevenDays()
	{
		var calls = PopupStackTests.Calls.make();
		GameObject prefab = PopupManager.instance.bonusPrefab;
		BonusPopup bonus = prefab.GetComponent<BonusPopup>();
		// The seven day texts and ticks are found by child name and set on the prefab before
		// showing. Every tick starts inactive, so any tick that is active afterwards was turned on
		// by the popup.
		bonus.dayTexts = new CCText[7];
		bonus.ticks = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			bonus.dayTexts[i] = Scene.child(prefab, "day" + i, typeof(CCText)).GetComponent<CCText>();
			bonus.ticks[i] = Scene.child(prefab, "tick" + i);
			bonus.ticks[i].SetActive(false);
		}
		// Three is the day passed in, so the checks expect the first three ticks on and a message
		// naming 3 melons.
		PopupManager.instance.showBonusPopup(3, "closed", calls.gameObject);
		Engine.frame();
		// The popup is read again from the front so the checks run on what is shown.
		bonus = front<BonusPopup>();
		Assert.Equal(Enumerable.Range(1, 7).Select(d => "day " + d), bonus.dayTexts.Select(t => t.Text));
		Assert.Equal(new[] { true, true, true, false, false, false, false }, bonus.ticks.Select(t => t.activeSelf));
		Assert.Equal("Come back every day! Today you get 3 melons.", bonus.messageText.Text);
		Assert.Equal("OK", bonus.okText.Text);
		tap(bonus.okButton);
		Assert.Equal(1, calls.n);
		Assert.False(PopupManager.isPopupActive());
	}

	[Fact]
	public void freePopupRateForm()
	{
		var calls = PopupStackTests.Calls.make();
		// Passing true gives the rate form. Closing it leaves the scratch-card screen as the last
		// screen, while the offer-wall form leaves the free screen.
		PopupManager.instance.showFreePopup(true, "closed", calls.gameObject);
		Engine.frame();
		FreePopup free = front<FreePopup>();
		Assert.False(free.offerwalls.activeSelf);
		Assert.True(free.rateOptions.activeSelf);
		Assert.Equal("Social", free.titleText.Text);
		tap(free.rateButton);
		Assert.Equal(new[] { Configuration.MARKET_PAGE }, Application.openedUrls);
		tap(free.closeButton);
		Assert.Equal(1, calls.n);
		Assert.Equal(FlurryEvents.SCREEN_SCRATCH_CARD, Configuration.lastScreen());
		// A destroyed Unity object compares as false, so this checks both that the popup is gone
		// and that no popup is still active.
		Assert.False(free || PopupManager.isPopupActive());
	}

	[Fact]
	public void freePopupOfferWalls()
	{
		var calls = PopupStackTests.Calls.make();
		PopupManager.instance.showFreePopup(false, "closed", calls.gameObject);
		Engine.frame();
		FreePopup free = front<FreePopup>();
		Assert.True(free.offerwalls.activeSelf);
		Assert.False(free.rateOptions.activeSelf);
		Assert.Equal("Free fruits", free.titleText.Text);
		tap(free.bee7Button);
		Assert.Equal(1, Bee7OfferWall.shown);
		tap(free.tapjoyButton);
		Assert.Equal(1, TapjoyOfferWall.shown);
		// Escape closes this popup like a close button, so the callback fires once.
		escape();
		Assert.Equal(1, calls.n);
		Assert.Equal(FlurryEvents.SCREEN_FREE, Configuration.lastScreen());
		Assert.False(free);
	}

	[Fact]
	public void tiltChosen()
	{
		// The game opens it with no show method of its own: here it rides on the settings popup.
		var calls = PopupStackTests.Calls.make();
		// The chooser is added to the settings popup prefab and wired before showing, so the
		// settings popup that appears carries these ids and this callback.
		var choose = (ChooseControllerPopup)Engine.addComponent(PopupManager.instance.settingsPopupPrefab, typeof(ChooseControllerPopup));
		choose.swipeButton.id = "swipe";
		choose.tiltButton.id = "tilt";
		choose.closedCallback = "closed";
		choose.callbackTarget = calls.gameObject;
		// The settings popup is shown with no callback of its own. The closed callback comes only
		// from the chooser fields set above.
		PopupManager.instance.showSettingsPopup("", null);
		Engine.frame();
		choose = front<ChooseControllerPopup>();
		Assert.Equal("Tilt", choose.tiltText.Text);
		// Tilt is tapped first and then swipe, yet tilt stays selected, so the first choice holds.
		tap(choose.tiltButton.gameObject);
		tap(choose.swipeButton.gameObject);
		Assert.True(choose.tiltButton.selected.activeSelf && !choose.tiltButton.unselected.activeSelf);
		Assert.True(!choose.swipeButton.selected.activeSelf && choose.swipeButton.unselected.activeSelf);
		Assert.Equal(0, calls.n);
		// The callback is delayed: none has fired right after the taps, and one has fired after a
		// second of engine time, by which point the popup is gone.
		Engine.runSeconds(1);
		Assert.Equal(1, calls.n);
		Assert.False(choose || PopupManager.isPopupActive());
	}
}
