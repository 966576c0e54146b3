/*
 * Shows its object and plays the required Animation.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class LevelUpAnimation : MonoBehaviour
{
	public void startAnim()
	{
		// Activated first, since an inactive object's animation does not play.
		gameObject.SetActive(true);
		animation.Play();
	}
}
