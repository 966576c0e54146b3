using UnityEngine;
using System.Collections;

/// <summary>
/// Added by InteractionUtils: on a tap sends the registered method to its target.
/// </summary>
public class InteractiveObject : MonoBehaviour
{
	[HideInInspector] public string method;
	[HideInInspector] public GameObject target;
	[HideInInspector] public Hashtable parameters;
	[HideInInspector] public bool sendParams;

	void OnMouseUpAsButton()
	{
		if (string.IsNullOrEmpty(method) || !target) return;

		if (sendParams)
			target.SendMessage(method, parameters);
		else
			target.SendMessage(method);
	}
}
