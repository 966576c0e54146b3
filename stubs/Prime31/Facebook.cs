// Stands in for the Prime31 Facebook plug-in (Android): a plain sign-in service with a small in-memory graph the host fills.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Prime31
{
	public enum HTTPVerb { GET, POST, DELETE }
	public enum FacebookSessionLoginBehavior { SSO_ONLY }
	public enum FacebookSessionDefaultAudience { Friends }

	public class P31Error
	{
		public string message;
		public P31Error(string message) { this.message = message; }
		public override string ToString() { return message; }
	}

	public class FacebookBaseDTO
	{
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}

	public class FacebookResultsPaging : FacebookBaseDTO { }

	public class FacebookMeResult : FacebookBaseDTO
	{
		public string id, name, email;
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent, preLoginSucceededEvent;
		public static event Action<P31Error> loginFailedEvent, dialogFailedEvent;
		public static event Action<string> dialogCompletedWithUrlEvent;

		internal static void loginSucceeded() { preLoginSucceededEvent?.Invoke(); sessionOpenedEvent?.Invoke(); }
		internal static void loginFailed(string error) { loginFailedEvent?.Invoke(new P31Error(error)); }
		internal static void dialogCompleted(string url) { dialogCompletedWithUrlEvent?.Invoke(url); }
		internal static void dialogFailed(string error) { dialogFailedEvent?.Invoke(new P31Error(error)); }
		internal static void clear()
		{
			sessionOpenedEvent = preLoginSucceededEvent = null;
			loginFailedEvent = dialogFailedEvent = null;
			dialogCompletedWithUrlEvent = null;
		}
	}

	public static class FacebookAndroid
	{
		public static void init(bool _) { }
		public static void setSessionLoginBehavior(FacebookSessionLoginBehavior _) { }

		public static void loginWithReadPermissions(string[] permissions)
		{
			var a = FacebookService.account;
			if (Application.internetReachability == NetworkReachability.NotReachable) { FacebookManager.loginFailed("the network is not reachable"); return; }
			if (a == null) { FacebookManager.loginFailed("no account on this device"); return; }
			grant(permissions);
			FacebookService.token = Guid.NewGuid().ToString("N");
			Facebook.instance.accessToken = FacebookService.token;
			FacebookManager.loginSucceeded();
		}

		public static void logout()
		{
			Facebook.instance.accessToken = null;
			FacebookService.token = null;
		}

		public static void showDialog(string type, Dictionary<string, string> parameters)
		{
			FacebookService.dialogs.Add(new FacebookDialog(type, new Dictionary<string, string>(parameters ?? new Dictionary<string, string>())));
			// The dialog is recorded and answered at once, with a success URL built from the
			// dialog count or with a failure when signed out; no dialog is shown, so nobody can
			// cancel it as a user can on the real service.
			if (FacebookService.signedIn) FacebookManager.dialogCompleted("fbconnect://success?request=" + FacebookService.dialogs.Count);
			else FacebookManager.dialogFailed(Facebook.notSignedIn);
		}

		public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience _)
		{
			if (FacebookService.signedIn) grant(permissions);
		}

		static void grant(string[] permissions)
		{
			var have = FacebookService.account.permissions;
			foreach (var p in permissions) if (!have.Contains(p)) have.Add(p);
		}
	}

	public class Facebook
	{
		public static Facebook instance = new Facebook();
		internal const string notSignedIn = "the session is not open";
		public string accessToken { get; set; }

		public void checkSessionValidityOnServer(Action<bool> done) { done(FacebookService.signedIn); }

		public void getSessionPermissionsOnServer(Action<string, List<string>> done)
		{
			if (FacebookService.signedIn) done(null, new List<string>(FacebookService.account.permissions));
			else done(notSignedIn, new List<string>());
		}

		public void postScore(int score, Action<bool> done)
		{
			bool ok = FacebookService.signedIn;
			if (ok) FacebookService.postedScores.Add(score);
			done?.Invoke(ok);
		}

		public void postMessageWithLinkAndLinkToImage(string name, string link, string caption, string linkToImage, string message, Action<string, object> done)
		{
			if (!FacebookService.signedIn) { done?.Invoke(notSignedIn, null); return; }
			FacebookService.wallPosts.Add(new FacebookWallPost(name, link, caption, linkToImage, message));
			done?.Invoke(null, JsonConvert.SerializeObject(new { id = FacebookService.account.id + "_" + FacebookService.wallPosts.Count }));
		}

		public void getMe(Action<string, FacebookMeResult> done)
		{
			var a = FacebookService.account;
			if (FacebookService.signedIn) done(null, new FacebookMeResult { id = a.id, name = a.name, email = a.email });
			else done(notSignedIn, null);
		}

		public void graphRequest(string path, Action<string, object> done) { graphRequest(path, HTTPVerb.GET, done); }

		public void graphRequest(string path, HTTPVerb verb, Action<string, object> done)
		{
			var (error, json) = answer(path, verb);
			done?.Invoke(error, json);
		}

		static (string, string) answer(string path, HTTPVerb verb)
		{
			if (!FacebookService.signedIn) return (notSignedIn, null);
			var me = FacebookService.account;
			var scores = FacebookService.postedScores;
			var player = scores.Count > 0 ? new[] { new FacebookFriend(me.id, me.name, scores[scores.Count - 1]) } : new FacebookFriend[0];
			if (verb == HTTPVerb.DELETE)
			{
				string id = path.TrimStart('/');
				return FacebookService.appRequests.RemoveAll(r => r.id == id) > 0 ? (null, "true") : ("unknown object: " + id, null);
			}
			if (verb == HTTPVerb.GET)
			{
				if (path == "/me/scores") return data(board(player));
				if (path.EndsWith("/scores")) return data(board(player.Concat(FacebookService.friends).OrderByDescending(f => f.score)));
				if (path == "/me/apprequests")
					return data(FacebookService.appRequests.Select(r => new { r.id, r.message, from = new { id = r.fromId, name = r.fromName } }));
				if (path == "/me/likes") return data(FacebookService.pageLikes);
			}
			// Only a few GET paths and the DELETE of a recorded app request are answered; any POST
			// and every other path give this error, whereas the real Graph API serves them.
			return ("unsupported request: " + verb + " " + path, null);
		}

		static object board(IEnumerable<FacebookFriend> users) { return users.Select(u => new { user = new { u.id, u.name }, u.score }).ToList(); }
		static (string, string) data(object data) { return (null, JsonConvert.SerializeObject(new { data })); }
	}
}
