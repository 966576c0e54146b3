/*
 * Singleton whose static helpers play clips one-shot through the first instance's AudioSource.
 * With no instance or no clip assigned, nothing plays.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioClip buttonClip;
	public AudioClip buyClip;
	public AudioClip endGameClip;
	public AudioClip[] bugIdleClips;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the SoundManager script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void playButton()
	{
		play(instance ? instance.buttonClip : null);
	}

	public static void playBuy()
	{
		play(instance ? instance.buyClip : null);
	}

	public static void playEndGame()
	{
		play(instance ? instance.endGameClip : null);
	}

	/// <summary>
	/// Plays the idle clip named after the character.
	/// </summary>
	public static void playBugIdle(string charId)
	{
		if (!instance || instance.bugIdleClips == null) return;
		// The first clip whose name equals charId is played; with no match, nothing plays.
		foreach (AudioClip clip in instance.bugIdleClips)
		{
			if (clip && clip.name == charId)
			{
				play(clip);
				return;
			}
		}
	}

	private static void play(AudioClip clip)
	{
		// Reached with a clip only when an instance exists, since every caller checks instance
		// first.
		if (clip)
			instance.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
