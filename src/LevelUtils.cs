/// <summary>
/// The level is 1 plus the goals completed, and the score multiplier equals it. For example, 75 m
/// and 40 cherries with two goals done gives (75 + 40) × 3 = 345.
/// </summary>
public static class LevelUtils
{
	/// <summary>
	/// 1 + the goals completed.
	/// </summary>
	public static int getRealLevel()
	{
		int level = 1;
		foreach (string goal in GoalsData.goals)
		{
			if (Configuration.actionCompleted(goal))
				level++;
		}
		return level;
	}

	public static int multiplier()
	{
		return getRealLevel();
	}

	public static int score(int distance, int cherries)
	{
		return (distance + cherries) * multiplier();
	}
}
