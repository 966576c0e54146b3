/*
 * Fills the summary's goal slots from GoalsData.currentGoals, with localised texts in the shared
 * font.
 */
using UnityEngine;

/// <summary>
/// Shows the current goals, with a tick on those completed.
/// </summary>
public class SummaryGoals : MonoBehaviour
{
	public CCText[] goalTexts;
	public GameObject[] ticks;

	public void setupGoals()
	{
		string[] goals = GoalsData.currentGoals();

		for (int i = 0; i < goalTexts.Length; i++)
		{
			// Slots past the current goals are blanked and their ticks hidden; with two goals
			// left, the third slot is empty.
			bool shown = i < goals.Length;

			goalTexts[i].Font = FontLocalizer.getFont();
			goalTexts[i].renderer.materials = new Material[]{FontLocalizer.getSmooth()};
			goalTexts[i].Text = shown ? Localizer.getString("goal_" + goals[i]) : string.Empty;

			// Ticks are set only where an index exists.
			if (i < ticks.Length)
				ticks[i].SetActive(shown && Configuration.actionCompleted(goals[i]));
		}
	}
}
