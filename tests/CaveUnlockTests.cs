using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class CaveUnlockTests : SceneTest
{
	static EndGameLoginPopup cave(float distance)
	{
		Scene.level.distancePassed = distance;
		PopupManager.instance.showEndGamePopup(Scene.level, "onTryAgain", Scene.level.gameObject);
		Engine.frame();
		Engine.frame();
		return front<EndGameLoginPopup>();
	}

	static bool unlocked { get { return ZoneController.instance.isZoneUnlocked(ZONE_TYPE.CAVE); } }

	static void signIn() { FacebookService.account = new FacebookAccount { id = "7", name = "Player" }; }

	[Fact]
	public void loginUnlocksTheCave()
	{
		signIn();
		EndGameLoginPopup p = cave(75);
		EndGamePopup summary = GameObject.Find("EndGamePopup(Clone)").GetComponent<EndGamePopup>();
		Assert.Equal("Log in to unlock the cave", p.titleText.Text);
		tap(p.loginButton);
		Assert.True(unlocked);
		Engine.runSeconds(0.44f);
		Assert.True(p);
		Engine.runSeconds(0.06f);
		Assert.False(p);
		Assert.True(summary.coinButton.animation.enabled);
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.CAVE_UNLOCK_POPUP
			&& e.parameters.GetValueOrDefault(FlurryEvents.WITH_LOGIN) == FlurryEvents.SUCCEEDED);
	}

	[Fact]
	public void levelOneOnlyGoes()
	{
		EndGameLoginPopup p = cave(20);
		Assert.Equal("Reach level 2 to unlock the cave", p.titleText.Text);
		Assert.Equal("", p.description.Text);
		Assert.True(p.uselessButton.activeSelf);
		Assert.False(p.loginButton.activeSelf || p.inviteButton.activeSelf);
		tap(p.uselessButton);
		Engine.runSeconds(0.5f);
		Assert.False(p);
		Assert.False(unlocked);
	}

	[Fact]
	public void levelThreeUnlocksByItself()
	{
		EndGameLoginPopup p = cave(120);
		Assert.True(unlocked);
		Assert.Equal("The cave is unlocked!", p.titleText.Text);
	}

	[Fact]
	public void inviteUnlocksTheCave()
	{
		signIn();
		FacebookOperations.instance.realLogin(false);
		EndGameLoginPopup p = cave(75);
		Assert.Equal("Invite 5 friends to unlock the cave", p.titleText.Text);
		tap(p.inviteButton);
		Assert.Equal("apprequests", Assert.Single(FacebookService.dialogs).type);
		Assert.True(unlocked);
		Engine.runSeconds(0.5f);
		Assert.False(p);
	}

	[Fact]
	public void inviteRetriedAfterAFailedDialogSucceedsOnce()
	{
		signIn();
		FacebookOperations.instance.realLogin(false);
		EndGameLoginPopup p = cave(75);
		FacebookAndroid.logout();
		tap(p.inviteButton);
		Assert.False(unlocked);
		FacebookOperations.instance.realLogin(false);
		tap(p.inviteButton);
		Assert.True(unlocked);
		Assert.Single(FlurryAnalytics.events, e => e.name == FlurryEvents.CAVE_UNLOCK_POPUP
			&& e.parameters.GetValueOrDefault(FlurryEvents.WITH_INVITE) == FlurryEvents.SUCCEEDED);
	}

	[Fact]
	public void failedLoginKeepsThePopup()
	{
		signIn();
		Application.internetReachability = NetworkReachability.NotReachable;
		EndGameLoginPopup p = cave(75);
		tap(p.loginButton);
		Engine.runSeconds(0.5f);
		Assert.Same(p, front<EndGameLoginPopup>());
		Assert.False(unlocked);
	}
}
