using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Text;
using Prime31;
using SimpleJSON;

/// <summary>
/// Main operations for Facebook
/// </summary>
public class FacebookOperations : MonoBehaviour
{
	[HideInInspector]
	public bool isUserLoggedIn;
	[HideInInspector]
	public bool didAskForPublishActions;
	
	private class FacebookUserScores : FacebookBaseDTO
	{
	    public List<FacebookUser> data { get; set; }
	}
	
	public class User : FacebookBaseDTO
	{
	    public User()	
		{
			
		}
		
		public User(string id, string name)
		{
			this.id = id;
			this.name = name;
		}
		
	    public string id { get; set; }
		public string name { get; set; }
	}
	
	/// <summary>
	/// Facebook user
	/// </summary>
	public class FacebookUser : FacebookBaseDTO, IComparable<FacebookUser>
	{
		public  User		user;
	    public	int			score;
		
		
		public FacebookUser()
		{
		}
		
		public FacebookUser(string id, string name, int score)
		{
			this.user  = new User(id, name);
			this.score = score;
		}
		public int CompareTo(FacebookUser otherUser)
	    {
			return -score.CompareTo(otherUser.score);
	    }
	}
	
	/// <summary>
	/// Facebook list
	/// </summary>
	public class FacebookApp : FacebookBaseDTO
	{
		public string name { get; set; }
		public string @namespace { get; set; }
		public string id { get; set; }
	}	
	
	/// <summary>
	/// Facebook request result model
	/// </summary>
	public class FacebookRequestResult : FacebookBaseDTO
	{
		public List<FacebookRequest> data = new List<FacebookRequest>();
	    public FacebookResultsPaging paging;
	}
	
	/// <summary>
	/// Facebook request model
	/// </summary>
	public class FacebookRequest : FacebookBaseDTO
	{
	    public string		id;
	    public string		message;
	    public string		created_time;
		
		public FacebookApp	application = new FacebookApp();
		public User			to          = new User();
	    public User			from        = new User();
		
		public string getRequestId ()
		{
			return id.Split('_')[0]; 
		}
	}
	
	/// <summary>
	/// Facebook user like result model
	/// </summary>
	public class FacebookUserLikes : FacebookBaseDTO
	{
		public List<FacebookLike> data = new List<FacebookLike>();
	    public FacebookResultsPaging paging;
	}
	
	/// <summary>
	/// Facebook like result
	/// </summary>
	public class FacebookLike : FacebookBaseDTO
	{
	    public string category;
		public string name;
		public string created_time;
		public string id;
	}
	
	/// <summary>
	/// Facebook fql queries model
	/// </summary>
	public class FqlResultSet : FacebookBaseDTO
	{
		public string uid { get; set; }
		public string name { get; set; }
		public string app_id { get; set; }
		public string user_id { get; set; }
		public int value { get; set; }
	}
	
	/// <summary>
	/// Facebook friends query model
	/// </summary>
	public class FqlFriendsInfo : FacebookBaseDTO
	{
	    public string name{ get; set;}
		public List<FqlResultSet> fql_result_set = new List<FqlResultSet>();
	}
	
	/// <summary>
	/// Facebook data model
	/// </summary>
	public class FqlFriendsQueries
	{
	    public List<FqlFriendsInfo> data = new List<FqlFriendsInfo>();	
	}
	
	public FacebookUser playerInfo = new FacebookUser();
	public List<FacebookUser> usersList = new List<FacebookUser>();
	
	[HideInInspector]
	public bool shouldShowPopup = true;
	
	public static Action<FRIEND_SERVICE> facebookFriendsLoaded;
	public static Action facebookFriendsFailedToLoad;
	
	private const string	linkToImage  = "http://www.studio.example/media/uploads/turbo_bugs_picture_smallFiNaLNEW%20QR.png";
	private const string	redirectLink = "https://play.google.com/store/apps/details?id=com.velsato.turbobugs2";
	private const string	inviteMsg    = "Join the crazy Survival Race and save a bug’s life in Turbo Bugs 2. Outrun the mad kid’s deadly magnifying glass, while collecting all fruits from all around the course!";
	
	public static FacebookOperations instance;
	
	private string[]	readPermissions    = new string[] { "user_friends", "email" };
	private string[]	publishPermissions = new string[] { "publish_actions" };
	
	private string			likeCallback;
	private GameObject		likeCallbackTarget;
	
	GameObject okMessage = null;
	
	void Start()
	{ 
		if (instance)
			return;
		instance = this;
		instance.initialize();
	}
	
	/// <summary>
	/// Initialize FacebookAndroid
	/// </summary>
	public void initialize()
	{
		FacebookManager.sessionOpenedEvent 		+= onSessionOpenedEvent;
		FacebookManager.preLoginSucceededEvent 	+= onPreloginSuccessEvent;
		FacebookManager.loginFailedEvent 		+= onLoginFailedEvent;
		
		FacebookAndroid.init(false);
		FacebookAndroid.setSessionLoginBehavior( FacebookSessionLoginBehavior.SSO_ONLY );
		if(!string.IsNullOrEmpty(Facebook.instance.accessToken))
		{
			Facebook.instance.checkSessionValidityOnServer(onCheckSessionValidity);
		}
    }

	/// <summary>
	/// Real facebook login
	/// </summary>
	public void realLogin(bool shouldShowReward)
	{
		this.shouldShowPopup = shouldShowReward;
		FacebookAndroid.loginWithReadPermissions(readPermissions);
	}
	
	/// <summary>
	/// Logout
	/// </summary>
	public void logout()
	{
		FacebookAndroid.logout();
		isUserLoggedIn = false;
	}
	
	/// <summary>
	/// Update user data
	/// </summary>
	public void updateUsersData(bool shouldCheckPermissions)
	{
		if (shouldCheckPermissions && !didAskForPublishActions && Configuration.highestScore() > 0)
		{
			didAskForPublishActions = true;
			Facebook.instance.getSessionPermissionsOnServer (onPermissionsRetrieved);
		}
		
		fetchPlayersData();
	}
	
	/// <summary>
	/// Post local user scores
	/// </summary>
	public void postScores()
	{
		Facebook.instance.postScore(Configuration.highestScore(), onScoresPosted);
		
	}
	
	/// <summary>
	/// Post image on user's facebook wall
	/// Open share dialog
	/// </summary>
	public void shareHighscoreImage()
	{	
		string name    = "Turbo Bugs 2 - Survival Run, Bro!";
		string caption = "Turbo Bugs 2 Link";
		string message = "Turbo Bugs 2 Caption";
		
		Facebook.instance.postMessageWithLinkAndLinkToImage(name, redirectLink, caption, linkToImage, 
			message, onImageShareCompleted);
	}
	
	/// <summary>
	/// Open invite dialog
	/// </summary>
	public void openInviteDialog()
	{	
		Dictionary<string, string> parameters = new Dictionary<string, string>
        {
			{ "title", Configuration.APP_NAME },
            { "message", inviteMsg },
            { "filters", "app_non_users" }
        };
		
		FacebookAndroid.showDialog( "apprequests", parameters );
	}
	
	/// <summary>
	/// Checks the likes.
	/// </summary>
	public void checkLikes(string callback, GameObject callbackTarget)
	{
		likeCallback = callback;
		likeCallbackTarget = callbackTarget;
		Facebook.instance.graphRequest("/me/likes",  onLikesFetched);
	}
	
	/// <summary>
	/// Retrieve user scores
	/// </summary>
	void getPlayerScores()
	{
		Facebook.instance.graphRequest("/me/scores", HTTPVerb.GET, onGetPlayerScores);
	}
	
	/// <summary>
	/// Fetch user friends info
	/// </summary>
	void fetchPlayersData()
	{	
		usersList.Clear();
		getPlayerScores();
	}
	
	/// <summary>
	/// Retrieve user friends scores
	/// </summary>
	void getFriendsInfo()
	{
		Facebook.instance.graphRequest("/YOUR_FACEBOOK_APP_ID/scores", HTTPVerb.GET, onFriendsInfoRetrieved);
	}
	
	/// <summary>
	/// Shows the reward.
	/// </summary>
	void showReward()
	{
		if (shouldShowPopup && PopupManager.instance != null && Localizer.instance != null )
			okMessage = PopupManager.instance.showOkPopup(Localizer.getString("scratchCard_winMelons", new string[]{Utils.intToString(Configuration.LOGIN_REWARD)}), string.Empty, null);
	}
	
	/// <summary>
	/// Sends the user data to server.
	/// </summary>
	/// <returns>The user data to server.</returns>
	/// <param name="userData">User data.</param>
	/// <param name="userEmail">User email.</param>
	IEnumerator sendUserDataToServer(string userData, string userEmail)
	{		
		string platform = "unknown";
		switch(Application.platform)
		{
		case RuntimePlatform.IPhonePlayer:
			platform = "iOS";
			break;
		case RuntimePlatform.Android:
			platform = "google";
			break;
		}
		string udid = string.Empty;
		#if UNITY_ANDROID
		udid = OpenUdidAndroid.getOpenUDID();
		#endif
		
		Hashtable ht = new Hashtable
		{
			{"deviceType", SystemInfo.deviceModel},
			{"application", Configuration.BUNDLE_INDENTIFIER},
			{"osVersion", SystemInfo.operatingSystem},
			{"platform", platform},
			{"macAddress", string.Empty},
			{"deviceId", udid}
		};
		
		if(!string.IsNullOrEmpty(userData))
		{
			ht.Add("facebookData", userData);
		}
		else
		{
			yield break;
		}
		if(!string.IsNullOrEmpty(userEmail))
		{
			ht.Add("mail", userEmail);
			ht.Add("mailTags", new int[] {2});
		}
		
		WWWForm form = new WWWForm();
		Hashtable headers = form.headers;
		headers["Authorization"] = Configuration.SERVICES_AUTORIZATION;
		WWW w = new WWW (Configuration.DATA_SERVICE_URL, Encoding.UTF8.GetBytes(Json.jsonEncode(ht)), headers);
		
		yield return w;
		
		if (!string.IsNullOrEmpty(w.error))
		{
		}
		else
		{
			Configuration.fbDataCollected(true);
		}
		
	}
	
	// Handlers
	
	/// <summary>
	/// Prelogin succeded handler
	/// </summary>
	void onPreloginSuccessEvent()
	{
	}
	
	/// <summary>
	/// Friends info retrieved handler
	/// </summary>
	void onFriendsInfoRetrieved( string error, object jSonData )
	{
		if (!string.IsNullOrEmpty(error))
		{
			if (facebookFriendsFailedToLoad != null)
				facebookFriendsFailedToLoad();
			return;
		}
		
		List<FacebookUser> friendsList = new List<FacebookUser>();
		
		try
		{
			JSONNode jsonNode = SimpleJSON.JSON.Parse(jSonData.ToString());
			
			for (int i = 0; i < jsonNode["data"].Count; i++)
			{
				string friendID = (string) jsonNode["data"][i]["user"]["id"];
				string friendName = (string) jsonNode["data"][i]["user"]["name"];
				int friendScore = jsonNode["data"][i]["score"].AsInt;
				friendsList.Add(new FacebookUser(friendID, friendName, friendScore));
			}
		}
		catch (Exception)
		{
		}	
		
		usersList = friendsList;
		
		if (facebookFriendsLoaded != null)
			facebookFriendsLoaded(FRIEND_SERVICE.FACEBOOK);
	}
	
	void onGetPlayerScores( string error, object jSonData)
	{
		if (!string.IsNullOrEmpty(error))
		{
			if (facebookFriendsFailedToLoad != null)
				facebookFriendsFailedToLoad();
			return;
		}
		
		FacebookUserScores facebookData = SimpleJson.decodeObject<FacebookUserScores>(jSonData);
		try
		{
			playerInfo = facebookData.data [0];
		}	
		catch (ArgumentOutOfRangeException)
		{
			playerInfo = new FacebookUser("1", "Me", 0);
		}
		if (playerInfo.score < Configuration.highestScore())
		{
			playerInfo.score = Configuration.highestScore();
			postScores();
		}
			
		getFriendsInfo();
	}
	
	/// <summary>
	/// Session opened handler
	/// </summary>
	void onSessionOpenedEvent()
	{
		isUserLoggedIn = true;
		
		if (!Configuration.gaveLoginBonus("facebook"))
		{
			Configuration.melons(Configuration.melons() + Configuration.LOGIN_REWARD);
			Configuration.gaveLoginBonus("facebook", true);
			showReward();
		}
		
		// Request player information
		Facebook.instance.getMe(onMeLoaded);
		Facebook.instance.graphRequest("/me/apprequests",  onAppRequestsRetrieved);
	}
	
	/// <summary>
	/// Handles when a login attempt fails.
	/// </summary>
	/// <param name="result">Error.</param>
	void onLoginFailedEvent(object result)
	{
		isUserLoggedIn = false;
	}
	
	void onMeLoaded( string error, FacebookMeResult meResult)
	{
		if (!string.IsNullOrEmpty(error))
			return;
		if (!Configuration.fbDataCollected() && !Application.isEditor)
			StartCoroutine(sendUserDataToServer(meResult.ToString(), meResult.email));
	}
	
	/// <summary>
	/// Scores posted handler
	/// </summary>
	private void onScoresPosted(bool result)
	{
	}
	
	/// <summary>
	/// Image post handler
	/// </summary>
	private void onImageShareCompleted(string error, object jSonData)
	{
	}
	
	/// <summary>
	/// Session validity handler
	/// </summary>
	private void onCheckSessionValidity(bool isValid)
	{
		isUserLoggedIn = isValid;
		if (isValid) updateUsersData(false);
	}
	
	/// <summary>
	/// Permissions retrieved handler
	/// </summary>
	private void onPermissionsRetrieved(string error, List<string> permissions)
	{
		if (!string.IsNullOrEmpty(error))
		{			
			return;
		}
		
		for (int i=0; i < publishPermissions.Length; i++)
		{
			if (!permissions.Contains (publishPermissions [i]))
				FacebookAndroid.reauthorizeWithPublishPermissions (new string[] { publishPermissions[i] }, FacebookSessionDefaultAudience.Friends);
		}
	}
	
	private void onAppRequestsRetrieved(string error, object jSonData)
	{
		if (!string.IsNullOrEmpty(error))
		{
			return;
		}
		
		FacebookRequestResult facebookData = SimpleJson.decodeObject<FacebookRequestResult>(jSonData);
		
		foreach (var facebookRequest in facebookData.data)
		{
			Facebook.instance.graphRequest("/" + facebookRequest.id, HTTPVerb.DELETE, onDeleteRequest);
		}
	}
	
	private void onDeleteRequest(string error, object jSonData)
	{	
		if (!string.IsNullOrEmpty(error))
		{
			return;
		}
	}

	private void onDialogSuccess(string url)
	{
	}
	
    private void  onDialogFailed( P31Error error )
	{
	}
	
	private void onLikesFetched(string error, object jSonData)
	{
		if (!string.IsNullOrEmpty(error))
		{
			if (likeCallbackTarget != null)
				likeCallbackTarget.SendMessage(likeCallback, new List<FacebookLike>());
			return;
		}
		
		FacebookUserLikes likesObject = SimpleJson.decodeObject<FacebookUserLikes>(jSonData);
		
		if (likeCallbackTarget != null)
			likeCallbackTarget.SendMessage(likeCallback, likesObject.data);
	}
	
	public void removeOkMessage()
	{
		if (okMessage != null)
		{
			PopupManager.instance.removePopup(okMessage);
			okMessage = null;
		}
	}
	
	/// <summary>
	/// Cleanup.
	/// </summary>
	void OnDestroy()
	{
		FacebookManager.sessionOpenedEvent 		-= onSessionOpenedEvent;
		FacebookManager.preLoginSucceededEvent 	-= onPreloginSuccessEvent;
		FacebookManager.loginFailedEvent 		-= onLoginFailedEvent;
	}
}
