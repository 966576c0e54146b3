/*
 * Wires taps through an InteractiveObject component on the tapped object. The component stores
 * what to call, and removeObject clears it so later taps do nothing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Registers taps: a tap on obj sends method to target (with parameters when sendParams).
/// </summary>
public static class InteractionUtils
{
	public static void addObject(GameObject obj, string method, GameObject target, Camera camera)
	{
		// The short form sends no parameters.
		addObject(obj, method, target, camera, null, false);
	}

	public static void addObject(GameObject obj, string method, GameObject target, Camera camera, Hashtable parameters, bool sendParams)
	{
		// An existing component is reused, so registering again replaces the earlier method and
		// target; each object has one handler.
		InteractiveObject interactive = obj.GetComponent<InteractiveObject>();
		if (interactive == null)
			interactive = obj.AddComponent<InteractiveObject>();

		interactive.method = method;
		interactive.target = target;
		interactive.parameters = parameters;
		interactive.sendParams = sendParams;
	}

	public static void removeObject(GameObject obj)
	{
		// A null object is ignored. The component stays but is cleared, and InteractiveObject does
		// nothing without a method and target.
		if (obj == null) return;
		InteractiveObject interactive = obj.GetComponent<InteractiveObject>();
		if (interactive != null)
		{
			interactive.method = null;
			interactive.target = null;
			interactive.parameters = null;
		}
	}
}
