/*
 * Switches the required Animation component on or off.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class CoinButton : MonoBehaviour
{
	public void enableAnimation(bool status)
	{
		animation.enabled = status;
	}
}
