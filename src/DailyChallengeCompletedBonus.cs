using UnityEngine;

/// <summary>
/// Daily challenge completed bonus cherries animation.
/// </summary>
public class DailyChallengeCompletedBonus : MonoBehaviour {

	public GameObject cherry;
	public CCText bonus;

	/// <summary>
	/// Starts the animation.
	/// </summary>
	/// <param name="amount">Amount.</param>
	public void startAnimation (int amount)
	{
		// Both pieces are switched on before the tweens, and they stay visible until
		// onMovedToOutside hides them again.
		cherry.SetActive(true);
		bonus.gameObject.SetActive(true);
		bonus.Text = "+" + Utils.intToString(amount);
		// MoveFrom starts the text 8 units left of this object and eases it into its set position
		// after a 4 second delay. Only this tween carries the completion callback, so the cherry
		// tween needs the same time and delay to stay in step.
		iTween.MoveFrom(bonus.gameObject, iTween.Hash(
			"x", gameObject.transform.localPosition.x - 8f,
			"time", 0.7f,
			"delay", 4,
			"easetype", "easeOutBack",
			"onComplete", "onMovedFromOutside",
			"onCompleteTarget", gameObject));
		iTween.MoveFrom(cherry, iTween.Hash(
			"x", gameObject.transform.localPosition.x + 8f,
			"time", 0.7f,
			"delay", 4,
			"easetype", "easeOutBack"));
	}

	/// <summary>
	/// Moves the bonus back outside after it has come in.
	/// </summary>
	void onMovedFromOutside ()
	{
		// The text waits 2 seconds on screen and then slides 8 units left. Only this tween chains
		// to onMovedToOutside, which hides both pieces.
		iTween.MoveTo(bonus.gameObject, iTween.Hash(
			"x", gameObject.transform.localPosition.x - 8f,
			"time", 0.7f,
			"delay", 2,
			"easetype", "easeInBack",
			"onComplete", "onMovedToOutside",
			"onCompleteTarget", gameObject));
		iTween.MoveTo(cherry, iTween.Hash(
			"x", gameObject.transform.localPosition.x + 8f,
			"time", 0.7f,
			"delay", 2,
			"easetype", "easeInBack"));
	}
	
	/// <summary>
	/// Raises the moved to outside event.
	/// </summary>
	void onMovedToOutside ()
	{
		cherry.SetActive(false);
		bonus.gameObject.SetActive(false);
	}
}
