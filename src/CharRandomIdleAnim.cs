using UnityEngine;
using System.Collections;

//! Manages character idle animation
// 60% play mainIdle animation
// 40% play selected animation and soundIdle
public class CharRandomIdleAnim : MonoBehaviour
{
	#region Constants
	// 60% we play mainIdle animation
	const int IDLE_PERCENT  = 60;
	#endregion
	
	#region Editor variables
	public string   mainIdleAnim;
	public string[] idleAnimations;
	
	public string charId;
	#endregion
	
	#region Private variables
	private bool enabledAnim;
	#endregion
	
	#region Public methods	
	public void enable(bool status)
	{
		if(status && !enabledAnim)
		{
			enabledAnim = true;
			StartCoroutine("playIdle");
		}
		else if(!status)
		{
			// Clearing the flag ends the playIdle loop on its next pass.
			enabledAnim = false;
			StopCoroutine("playIdle");
		}
	}
	#endregion
	
	#region Private methods
	
	//! This coroutine makes idle animation random
	// there are two general animations - main idle and random idle.
	// by main idle animation i mean this animation is always played in idle
	// by random idle animation i mean, that this animation now and then played in idle
	// this coroutine makes this two types of animation as random as possible	
	IEnumerator playIdle()
	{	
		while(enabledAnim)
		{
			// A new clip is chosen only when nothing is playing; this is checked every frame.
			if(!animation.isPlaying)
			{
				// Range(0, 100) gives 0 to 99. Only values above 60 pick a random idle, 39 in 100,
				// so the main idle plays 61 in 100 times.
				int shouldPlayIdleRand = Random.Range(0, 100);
			
				if(shouldPlayIdleRand>IDLE_PERCENT)
				{
					// choice one of animations
					int randAnim = Random.Range(0, idleAnimations.Length);
						
					animation.CrossFade(idleAnimations[randAnim]);
				
					int shouldPlayIdleSoundRand = Random.Range(0, 100);
					// The sound uses the same 39 in 100 odds, rolled separately from the clip
					// choice.
					if(shouldPlayIdleSoundRand>IDLE_PERCENT)
					{
						SoundManager.playBugIdle(charId);
					}
				}
				else
				{
					animation.CrossFade(mainIdleAnim);
				}
			}
			yield return null;
		}
	}
	#endregion
}
