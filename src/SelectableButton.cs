/*
 * Shows one of two child objects depending on whether the button is selected.
 */
using UnityEngine;

public class SelectableButton : MonoBehaviour
{
	public string id;
	public GameObject selected;
	public GameObject unselected;

	public void select(bool status)
	{
		selected.SetActive(status);
		unselected.SetActive(!status);
	}
}
