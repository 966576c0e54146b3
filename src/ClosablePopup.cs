using UnityEngine;

public class ClosablePopup : MonoBehaviour {
	public string closedCallback;
	[HideInInspector] public GameObject callbackTarget;
	public GameObject closeButton;

	protected virtual void Start () {
		InteractionUtils.addObject(closeButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
	}

	public void onClosePressed () {
		close(gameObject, closedCallback, callbackTarget);
	}

	/// <summary>
	/// Sends the callback to its target when both are set, then removes the popup.
	/// </summary>
	public static void close (GameObject popup, string callback, GameObject target) {
		SoundManager.playButton();
		if (!string.IsNullOrEmpty(callback) && target)
			target.SendMessage(callback);
		PopupManager.instance.removePopup(popup);
	}

	protected virtual void OnDestroy () {
		InteractionUtils.removeObject(closeButton);
	}
}
