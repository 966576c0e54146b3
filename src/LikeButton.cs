/*
 * A Unity button component sends the player to a Facebook page and, on returning to the app,
 * checks whether that page is among the user's likes. A click pauses the popup timer outside the
 * menu, then opens the page for a logged-in user or starts a login whose success opens it.
 * isPausedFromLike ties the click to OnApplicationPause: pausing sets openedApp, and resuming
 * requests the likes, whose callback records the result and refreshes the button's visibility.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
public class LikeButton : MonoBehaviour {
	const string fbPageId = "YOUR_FACEBOOK_PAGE_ID";
	public bool isInMenu = false;
	public ContinuePopup popup;
	private bool isPausedFromLike = false;
	private bool openedApp = false;
	private string pageUrl = "fb://page/" + fbPageId; // fb://page/PAGEID - for page, fb://profile/USERID - for friend
	private string url = "https://facebook.com/ExampleGamePage";
	void Start () {
		updateButton();
		InteractionUtils.addObject(gameObject, "onButtonClicked", gameObject, Utils.getCamera("HudCam"));
	}

	/// <summary>
	/// Shows the button while online and not yet saved from a like, hides it otherwise.
	/// </summary>
	void updateButton () {
		gameObject.SetActive(Application.internetReachability != NetworkReachability.NotReachable 
			&& !Configuration.savedFromLike ());
	}

	/// <summary>
	/// Tries the native app link first; if no pause set openedApp within one second, the web
	/// address opens instead.
	/// </summary>
	private IEnumerator openUrlInApp () {
		Application.OpenURL(pageUrl);
		yield return new WaitForSeconds(1);
		if (openedApp) {
			openedApp = false;	
		} else {
			Application.OpenURL(url);
		}
	}

	void onButtonClicked () {
		if (!isInMenu) {
			popup.pauseTimer();
		}

		if (FacebookOperations.instance.isUserLoggedIn) {
			isPausedFromLike = true;
			StartCoroutine (openUrlInApp ());
			logFlurryEvent (FlurryEvents.GO_PAGE);
		} else {
			// Both handlers and OnDestroy remove these subscriptions again.
			FacebookManager.sessionOpenedEvent += onLoginFromLikeSucceeded;
			FacebookManager.loginFailedEvent += onLoginFromLikeFailed;
			FacebookOperations.instance.realLogin (false);
		}

		if (!Configuration.actionCompleted (Actions.LIKE_PAGE_TAPJOY)) {
			Configuration.actionCompleted (Actions.LIKE_PAGE_TAPJOY, true);
		}
	}

	void onLikesRetrieved (List<FacebookOperations.FacebookLike> likes) {
		bool isLiked = false;
		if (likes != null && likes.Count > 0) {
			foreach (FacebookOperations.FacebookLike like in likes) {
				if (like.id == fbPageId) {
					isLiked = true;
					if (!Configuration.actionCompleted (Actions.LIKE_PAGE)) {
						Configuration.actionCompleted (Actions.LIKE_PAGE, true);
					}
					break;
				}
			}
		}

		// In the menu only a positive result is saved; in game the popup receives either outcome.
		if (!isInMenu) {
			popup.savedFromLike (isLiked);
		} else if (isLiked){
			Configuration.savedFromLike(true);
		}
		updateButton ();
	}

	void onLoginFromLikeSucceeded () {
		isPausedFromLike = true;
		StartCoroutine (openUrlInApp ());
		FacebookManager.sessionOpenedEvent -= onLoginFromLikeSucceeded;
		FacebookManager.loginFailedEvent -= onLoginFromLikeFailed;
		logFlurryEvent (FlurryEvents.GO_LOGIN_PAGE);
	}

	void onLoginFromLikeFailed (P31Error error) {
		if(!isInMenu)
		popup.resumeTimer ();
		FacebookManager.sessionOpenedEvent -= onLoginFromLikeSucceeded;
		FacebookManager.loginFailedEvent -= onLoginFromLikeFailed;
	}

	void logFlurryEvent (string param) {
		Dictionary<string,string> parameters = new Dictionary<string,string> ();
		parameters [FlurryEvents.BY_SESSION] = param;
		FlurryAnalytics.logEvent (FlurryEvents.SAVE_ME_CLICKED, parameters, false);
	}

	void OnApplicationPause (bool isPaused) {
		// Resuming after a like-triggered pause asks for the likes by message name, which reaches
		// onLikesRetrieved on this object.
		if (!isPaused && isPausedFromLike) {
			isPausedFromLike = false;
			FacebookOperations.instance.checkLikes("onLikesRetrieved", this.gameObject);
		} else if (isPaused && isPausedFromLike) {
			openedApp = true;
		}
	}

	void OnDestroy () {
		// Unhooks the login handlers so the FacebookManager events stop calling this destroyed
		// component.
		FacebookManager.sessionOpenedEvent -= onLoginFromLikeSucceeded;
		FacebookManager.loginFailedEvent -= onLoginFromLikeFailed;
		InteractionUtils.removeObject(gameObject);
	}
}
