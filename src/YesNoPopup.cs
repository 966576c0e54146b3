/*
 * Shows a message with Yes and No. Each button closes the popup through ClosablePopup.close,
 * sending its own callback to the same target. OnDestroy clears the button registrations.
 */
using UnityEngine;

public class YesNoPopup : MonoBehaviour {
	public string message;
	public string yesCallback;
	public string noCallback;
	[HideInInspector] public GameObject callbackTarget;
	public GameObject yesButton;
	public GameObject noButton;
	public CCText messageText;

	void Start () {
		messageText.Text = message;
		InteractionUtils.addObject(yesButton, "onYesPressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(noButton, "onNoPressed", gameObject, Utils.getCamera("HudCam"));
	}

	public void onYesPressed () {
		ClosablePopup.close(gameObject, yesCallback, callbackTarget);
	}

	public void onNoPressed () {
		ClosablePopup.close(gameObject, noCallback, callbackTarget);
	}

	void OnDestroy () {
		InteractionUtils.removeObject(yesButton);
		InteractionUtils.removeObject(noButton);
	}
}
