/*
 * Counts down a paid offer to go on. Yes spends melons, No or the timer running out declines, and
 * a like from outside can also accept. Every outcome goes through end, which fires the matching
 * callback once and removes the popup.
 */
using UnityEngine;

public class ContinuePopup : MonoBehaviour {
	public int priceMelons;
	public string yesCallback;
	public string noCallback;
	[HideInInspector] public GameObject callbackTarget;
	/// <summary>
	/// Seconds left; lowered by the frame time in Update.
	/// </summary>
	public float countdown = 5;
	public GameObject yesButton;
	public GameObject noButton;
	public CCText priceText;
	public CCText countdownText;

	private bool paused;
	/// <summary>
	/// Set by end so a later tap, timeout or like does nothing.
	/// </summary>
	private bool done;

	void Start () {
		priceText.Text = priceMelons.ToString();
		InteractionUtils.addObject(yesButton, "onYesPressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(noButton, "onNoPressed", gameObject, Utils.getCamera("HudCam"));
	}

	void Update () {
		if (paused || done)
			return;
		countdown -= Time.deltaTime;
		// Rounds up, so 4.2 s left shows "5" and 0.3 s shows "1".
		countdownText.Text = ((int)System.Math.Ceiling(countdown)).ToString();
		// Running out of time counts as declining.
		if (countdown <= 0)
			end(noCallback);
	}

	public void pauseTimer () {
		paused = true;
	}

	public void resumeTimer () {
		paused = false;
	}

	public void onYesPressed () {
		SoundManager.playButton();
		// With too few melons the tap is ignored and the countdown keeps running.
		if (done || Configuration.melons() < priceMelons)
			return;
		// Melons are taken before the yes callback is sent.
		Configuration.melons(Configuration.melons() - priceMelons);
		end(yesCallback);
	}

	public void onNoPressed () {
		SoundManager.playButton();
		end(noCallback);
	}

	/// <summary>
	/// Not liked: only the timer resumes. Liked: the flag is saved and the offer is accepted
	/// without charging melons.
	/// </summary>
	public void savedFromLike (bool liked) {
		if (!liked) {
			resumeTimer();
			return;
		}
		Configuration.savedFromLike(true);
		end(yesCallback);
	}

	private void end (string callback) {
		if (done)
			return;
		done = true;
		if (!string.IsNullOrEmpty(callback) && callbackTarget)
			callbackTarget.SendMessage(callback);
		PopupManager.instance.removePopup(gameObject);
	}

	void OnDestroy () {
		InteractionUtils.removeObject(yesButton);
		InteractionUtils.removeObject(noButton);
	}
}
