// Host side of the Facebook stand-in: the account, the in-memory graph and what the game posted (no plug-in API).
using System.Collections.Generic;

namespace Prime31
{
	public class FacebookAccount
	{
		public string id, name, email;
		public List<string> permissions = new List<string>();
	}

	public record FacebookFriend(string id, string name, int score);
	public record FacebookAppRequest(string id, string message, string fromId, string fromName);
	public record FacebookPageLike(string id, string name, string category);
	public record FacebookWallPost(string name, string link, string caption, string linkToImage, string message);
	public record FacebookDialog(string type, Dictionary<string, string> parameters);

	public static class FacebookService
	{
		public static FacebookAccount account;
		public static readonly List<FacebookFriend> friends = new List<FacebookFriend>();
		public static readonly List<FacebookAppRequest> appRequests = new List<FacebookAppRequest>();
		public static readonly List<FacebookPageLike> pageLikes = new List<FacebookPageLike>();
		// every score posted; the last one is the player's score on the service
		public static readonly List<int> postedScores = new List<int>();
		public static readonly List<FacebookWallPost> wallPosts = new List<FacebookWallPost>();
		public static readonly List<FacebookDialog> dialogs = new List<FacebookDialog>();
		internal static string token;

		public static bool signedIn { get { return account != null && token != null && Facebook.instance.accessToken == token; } }

		public static void reset()
		{
			account = null;
			token = null;
			Facebook.instance.accessToken = null;
			friends.Clear(); appRequests.Clear(); pageLikes.Clear();
			postedScores.Clear(); wallPosts.Clear(); dialogs.Clear();
			FacebookManager.clear();
		}
	}
}
