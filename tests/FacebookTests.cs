using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class FacebookTests : SceneTest
{
	public class Receiver : MonoBehaviour
	{
		public List<object> got = new List<object>();
		void onYes() { got.Add("yes"); }
		void onNo() { got.Add("no"); }
		void onLikes(object likes) { got.Add(likes); }
	}

	static FacebookOperations fb { get { return FacebookOperations.instance; } }

	internal static void signIn()
	{
		FacebookService.account = new FacebookAccount { id = "7", name = "Ann", email = "ann@studio.example" };
		Configuration.fbDataCollected(true);
		fb.realLogin(false);
	}

	[Fact]
	public void loginRewardsOncePostsProfileDeletesRequests()
	{
		Configuration.DATA_SERVICE_URL = DataService.start();
		try
		{
			FacebookService.account = new FacebookAccount { id = "7", name = "Ann", email = "ann@studio.example" };
			FacebookService.appRequests.Add(new FacebookAppRequest("11", "hi", "8", "Bob"));
			fb.realLogin(true);
			Engine.frame();
			Assert.True(fb.isUserLoggedIn);
			Assert.Equal(Configuration.LOGIN_REWARD, Configuration.melons());
			Assert.Equal("You won 10 melons!", front<OkPopup>().messageText.Text);
			Assert.Empty(FacebookService.appRequests);
			Assert.True(Configuration.fbDataCollected());
			JObject record = Assert.Single(DataService.records);
			Assert.Equal("ann@studio.example", (string)record["mail"]);
			Assert.Equal("Ann", (string)JObject.Parse((string)record["facebookData"])["name"]);
			fb.logout();
			fb.realLogin(true);
			Engine.frame();
			Assert.True(fb.isUserLoggedIn);
			Assert.Equal(Configuration.LOGIN_REWARD, Configuration.melons());
			Assert.Single(DataService.records);
		}
		finally { DataService.stop(); }
	}

	[Fact]
	public void scoresAndFriendsLoadWithTheBestPosted()
	{
		signIn();
		FacebookService.postedScores.Add(100);
		FacebookService.friends.Add(new FacebookFriend("8", "Bob", 300));
		Configuration.highestScore(250);
		object loaded = null;
		Action<FRIEND_SERVICE> on = s => loaded = s;
		FacebookOperations.facebookFriendsLoaded += on;
		try { fb.updateUsersData(true); }
		finally { FacebookOperations.facebookFriendsLoaded -= on; }
		Assert.Equal(FRIEND_SERVICE.FACEBOOK, loaded);
		Assert.Equal(new[] { 100, 250 }, FacebookService.postedScores);
		Assert.Equal(new[] { "Bob 300", "Ann 250" }, fb.usersList.Select(u => u.user.name + " " + u.score));
		Assert.Contains("publish_actions", FacebookService.account.permissions);
	}

	[Fact]
	public void loginFailsOffline()
	{
		FacebookService.account = new FacebookAccount { id = "7", name = "Ann" };
		Application.internetReachability = NetworkReachability.NotReachable;
		fb.realLogin(true);
		Engine.frame();
		Assert.False(fb.isUserLoggedIn);
		Assert.Equal(0, Configuration.melons());
		Assert.Null(front<OkPopup>());
	}

	[Fact]
	public void likesSentToTheTarget()
	{
		signIn();
		FacebookService.pageLikes.Add(new FacebookPageLike("42", "Page", "Games"));
		Receiver target = new GameObject("target").AddComponent<Receiver>();
		fb.checkLikes("onLikes", target.gameObject);
		var likes = (List<FacebookOperations.FacebookLike>)Assert.Single(target.got);
		Assert.Equal("42", Assert.Single(likes).id);
		fb.logout();
		fb.checkLikes("onLikes", target.gameObject);
		Assert.Empty((List<FacebookOperations.FacebookLike>)target.got[1]);
	}
}
