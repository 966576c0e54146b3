using UnityEngine;

public class AchievementsAndScoresOperations : MonoBehaviour
{
	public static AchievementsAndScoresOperations instance;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the AchievementsAndScoresOperations script in a scene is allowed");
			return;
		}
		instance = this;
	}

	/// <summary>
	/// Reports to the board; the best "score" is kept as the highest score.
	/// </summary>
	public void reportScore(int score, string board)
	{
		if (board == "score" && score > Configuration.highestScore())
			Configuration.highestScore(score);

		Social.ReportScore(score, board, success => print("score reported to " + board + ": " + success));
	}
}
