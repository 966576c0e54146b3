/*
 * Integer figures for the pause screen's goals; the code shown only declares them.
 */
using UnityEngine;

public class PauseGoals : MonoBehaviour {
	public int distancePassed;
	public int cherries;
	public int redCherries;
	public int greenCherries;
	public int magnets;
	public int usedMelons;
	public int usedFlashes;
	public int maxDistanceNoCherries;
	public int maxCombos;
}
