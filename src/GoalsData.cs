using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The goals; the current ones (at most three) are kept in PlayerPrefs.
/// </summary>
public static class GoalsData
{
	private const int CURRENT_GOALS = 3;

	public static string[] goals = {Actions.DISTANCE_50M, Actions.DISTANCE_100M, Actions.LIKE_PAGE, Actions.LIKE_PAGE_TAPJOY};

	/// <summary>
	/// The goals kept by setupCurrentGoals; a new player's are the first three.
	/// </summary>
	public static string[] currentGoals()
	{
		return PlayerPrefs.GetString("currentGoals", string.Join(",", goals, 0, CURRENT_GOALS)).Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// The first three goals not yet completed become the current goals.
	/// </summary>
	public static void setupCurrentGoals()
	{
		List<string> current = new List<string>();
		foreach (string goal in goals)
		{
			if (current.Count < CURRENT_GOALS && !Configuration.actionCompleted(goal))
				current.Add(goal);
		}
		PlayerPrefs.SetString("currentGoals", string.Join(",", current));
	}
}
