/*
 * Makes an object throb in a loop with iTween: it shrinks by 0.2 on each axis over half a second,
 * then grows back by 0.2 over one second, and each tween's completion handler starts the other.
 */
using UnityEngine;

public class PulsingPopup: MonoBehaviour {
	
	private Vector3 baseScale;
	
	void Awake()
	{
		// Captured once when the object wakes; every startPulse(true) resets the scale to this
		// value.
		baseScale = this.transform.localScale;
	}
	
	/// <summary>
	/// true shows the object, stops any running tween and restores baseScale before starting the
	/// loop; false stops the tweens and hides the object, leaving its scale wherever the tween
	/// stopped.
	/// </summary>
	public void startPulse(bool status)
	{
		if(status)
		{
			this.gameObject.SetActive(true);
			iTween.Stop(this.gameObject);
			this.transform.localScale = baseScale;
			startScaleUp();
		}else
		{
			iTween.Stop(this.gameObject);
			this.gameObject.SetActive(false);
		}
	}
	
	private void startScaleUp()
	{
		// Targets are taken from the current scale; startPulse puts back the scale the popup woke
		// with, so an interrupted tween does not shift the next cycle.
		iTween.ScaleTo (this.gameObject, iTween.Hash("x", this.transform.localScale.x-0.2f, 
				 													"y", this.transform.localScale.y-0.2f, 
				 													"z", this.transform.localScale.z-0.2f,
                                                                    "time", 0.5f,
                                                                    "easetype", "easeInBack",
                                                                    "onComplete", "onScaledUp",
                                                                    "onCompleteTarget", this.gameObject));
 
	}
	
	private void onScaledUp()
	{
		//start scaling down
		startScaleDown();
	}
	
	private void startScaleDown()
	{
		// With baseScale (1, 1, 1), the shrink ends at (0.8, 0.8, 0.8) and this grows back to (1,
		// 1, 1); the elastic ease can briefly pass that size.
		iTween.ScaleTo (this.gameObject, iTween.Hash("x",  this.transform.localScale.x + 0.2f, 
				 													"y",  this.transform.localScale.y + 0.2f, 
                                                                    "z",  this.transform.localScale.z + 0.2f,
                                                                    "time",1,
                                                                    "easetype", "easeOutElastic",
                                                                    "onComplete", "onScaledDown",
                                                                    "onCompleteTarget", this.gameObject));
	}
	
	private void onScaledDown()
	{
		startScaleUp();
	}
}
