using Prime31;
using UnityEngine;
using Xunit;

public class LikeTests : SceneTest
{
	FacebookTests.Receiver target;

	public LikeTests()
	{
		target = new GameObject("target").AddComponent<FacebookTests.Receiver>();
	}

	void show(int price)
	{
		PopupManager.instance.showContinuePopup(price, "onYes", "onNo", target.gameObject, true);
		Engine.frame();
	}

	GameObject open()
	{
		GameObject prefab = PopupManager.instance.continuePopupPrefab;
		var like = (LikeButton)Engine.addComponent(Scene.child(prefab, "likeButton"), typeof(LikeButton));
		like.popup = prefab.GetComponent<ContinuePopup>();
		show(5);
		return GameObject.Find("likeButton");
	}

	static void backFromPage(GameObject like)
	{
		tap(like);
		Engine.pause(true);
		Engine.runSeconds(6);
		Engine.pause(false);
	}

	[Fact]
	public void likeFromContinueSavesTheRun()
	{
		FacebookTests.signIn();
		FacebookService.pageLikes.Add(new FacebookPageLike("YOUR_FACEBOOK_PAGE_ID", "Page", "Games"));
		GameObject like = open();
		Assert.True(like.activeSelf);
		backFromPage(like);
		Assert.True(Configuration.actionCompleted(Actions.LIKE_PAGE));
		Assert.True(Configuration.savedFromLike());
		Assert.Equal(new object[] { "yes" }, target.got);
		Assert.False(like.activeSelf);
	}

	[Fact]
	public void notLikedCountdownGoesOn()
	{
		FacebookTests.signIn();
		GameObject like = open();
		backFromPage(like);
		Assert.Empty(target.got);
		Engine.runSeconds(5.1f);
		Assert.Equal(new object[] { "no" }, target.got);
		Assert.False(Configuration.savedFromLike());
	}

	[Fact]
	public void loginFailureResumesCountdown()
	{
		tap(open());
		Assert.False(FacebookOperations.instance.isUserLoggedIn);
		Engine.runSeconds(5.1f);
		Assert.Equal(new object[] { "no" }, target.got);
	}

	[Fact]
	public void likeInMenuStoresTheSave()
	{
		FacebookTests.signIn();
		FacebookService.pageLikes.Add(new FacebookPageLike("YOUR_FACEBOOK_PAGE_ID", "Page", "Games"));
		GameObject like = new GameObject("likeButton");
		like.AddComponent<LikeButton>().isInMenu = true;
		Engine.frame();
		backFromPage(like);
		Assert.True(Configuration.savedFromLike());
		Assert.False(like.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void continuePaysOrRunsOut()
	{
		Configuration.melons(3);
		show(2);
		tap(front<ContinuePopup>().yesButton);
		Assert.Equal(1, Configuration.melons());
		show(2);
		tap(front<ContinuePopup>().yesButton);
		Engine.runSeconds(5.1f);
		Assert.Equal(new object[] { "yes", "no" }, target.got);
		Assert.Equal(1, Configuration.melons());
		Assert.Null(front<ContinuePopup>());
	}
}
