using UnityEngine;

/// <summary>
/// Button that displays the correct share logo.
/// </summary>
public class EndGameShareButton : MonoBehaviour {
	
	public GameObject androidIcon;
	public GameObject iosIcon;
	
	/// <summary>
	/// Raises the load event.
	/// </summary>
	void Start ()
	{
		// The Android icon is always shown and the iOS icon is always hidden, on any platform.
		androidIcon.SetActive(true);
		iosIcon.SetActive(false);
	}
}
