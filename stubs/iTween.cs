// Stand-in for the tween helper iTween: RotateTo turns an object's rotation in a straight line to
// the given angles over simulated time. A new turn of the same object replaces the running one.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	static readonly Dictionary<GameObject, Action> turning = new Dictionary<GameObject, Action>();

	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Action running;
		if (turning.TryGetValue(target, out running)) Engine.Tick -= running;
		Vector3 start = target.transform.eulerAngles;
		float elapsed = 0f;
		Action tick = null;
		tick = () => {
			elapsed += Time.deltaTime;
			bool done = elapsed >= time || target == null;
			if (target != null) target.transform.eulerAngles = done ? eulerAngles : Vector3.Lerp(start, eulerAngles, elapsed / time);
			if (!done) return;
			Engine.Tick -= tick;
			turning.Remove(target);
		};
		turning[target] = tick;
		Engine.Tick += tick;
	}
}
