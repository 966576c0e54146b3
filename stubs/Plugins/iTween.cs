// Stand-in for the iTween tweening plug-in: a component on the tweened object that reaches the final value once
// delay + time of game time have passed (linearly, easing ignored) and then sends onComplete to onCompleteTarget.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 from, to;
	float startTime, delay, time;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		launch(target, args, true, true);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		launch(target, args, true, false);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		launch(target, args, false, true);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		launch(target, args, false, false);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static void launch(GameObject target, Hashtable args, bool scale, bool reverse)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		Vector3 current = tween.value;
		// Only the x, y, z, delay, time, onComplete and onCompleteTarget keys are read; iTween
		// also takes other keys, such as a whole position or scale vector, a loop type and
		// completion parameters, which this stub ignores.
		Vector3 given = new Vector3(number(args, "x", current.x), number(args, "y", current.y), number(args, "z", current.z));
		tween.from = reverse ? given : current;
		tween.to = reverse ? current : given;
		tween.startTime = Time.time;
		tween.delay = number(args, "delay", 0);
		tween.time = number(args, "time", 1);
		tween.onComplete = args["onComplete"] as string;
		tween.onCompleteTarget = args["onCompleteTarget"] as GameObject ?? target;
		if (reverse)
			tween.value = given;
	}

	static float number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 value
	{
		get { return scale ? transform.localScale : transform.position; }
		set
		{
			if (scale)
				transform.localScale = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		float t = (Time.time - startTime - delay) / time;
		if (t < 0)
			return;
		t = Math.Min(t + 1e-4f, 1);
		value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (t < 1)
			return;
		enabled = false;
		Destroy(this);
		if (onComplete != null)
			onCompleteTarget.SendMessage(onComplete);
	}
}
