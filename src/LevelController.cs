using UnityEngine;

/// <summary>
/// The run's figures that the summary reads.
/// </summary>
public class LevelController : MonoBehaviour
{
	public float distancePassed;
	public int cherries;
	public int melons;
	public int saveMeUsed;
	public int usedFlashes;
	public int maxCombos;
	public int treasureBoxes;
	public GameObject loadingScreen;
}
