/*
 * Popup with two buttons. Both close through ClosablePopup.close; each sends its own callback to
 * its own target. OnDestroy unregisters the buttons so late taps do nothing.
 */
using UnityEngine;

public class TryAgainPopup : MonoBehaviour {
	public string closedCallback;
	[HideInInspector] public GameObject closeCallbackTarget;
	public bool fromSummary;
	[HideInInspector] public LevelController levelController;
	public string tryAgainCallback;
	[HideInInspector] public GameObject tryAgainCallbackTarget;
	public GameObject closeButton;
	public GameObject tryAgainButton;

	void Start () {
		InteractionUtils.addObject(closeButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(tryAgainButton, "onTryAgainPressed", gameObject, Utils.getCamera("HudCam"));
	}

	public void onClosePressed () {
		ClosablePopup.close(gameObject, closedCallback, closeCallbackTarget);
	}

	public void onTryAgainPressed () {
		// Same removal as close; only the callback and target differ.
		ClosablePopup.close(gameObject, tryAgainCallback, tryAgainCallbackTarget);
	}

	void OnDestroy () {
		InteractionUtils.removeObject(closeButton);
		InteractionUtils.removeObject(tryAgainButton);
	}
}
