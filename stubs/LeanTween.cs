// Stand-in for LeanTween: a small working replacement of the calls the scripts make. Each tween runs
// on the engine's frame loop, linearly, from the value at its start to its target, then calls its
// completion; time 0 sets the value at once. A destroyed object's tweens stop.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutBack, easeInBack }

public class LTDescr
{
	internal GameObject target;
	internal float time, passed;
	internal Action<float> apply;
	internal Action complete;

	// Eases run linearly here.
	public LTDescr setEase(LeanTweenType ease)
	{
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		complete = onComplete;
		return this;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Vector3 from = go.transform.localScale;
		return add(go, time, t => go.transform.localScale = from + (to - from) * t);
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Vector3 from = go.transform.localPosition;
		return add(go, time, t => go.transform.localPosition = from + (to - from) * t);
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		float from = go.transform.localPosition.x;
		return add(go, time, t => go.transform.localPosition.x = from + (to - from) * t);
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		float from = go.transform.localPosition.y;
		return add(go, time, t => go.transform.localPosition.y = from + (to - from) * t);
	}

	public static LTDescr alpha(GameObject go, float to, float time)
	{
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		float from = renderer.color.a;
		return add(go, time, t => renderer.color.a = from + (to - from) * t);
	}

	public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time)
	{
		return add(go, time, t => callOnUpdate(from + (to - from) * t));
	}

	static LTDescr add(GameObject go, float time, Action<float> apply)
	{
		LTDescr tween = new LTDescr { target = go, time = time, apply = apply };
		if (time <= 0) apply(1);
		tweens.Add(tween);
		return tween;
	}

	internal static void update(float deltaTime)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (tween.target.destroyed)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += deltaTime;
			bool done = tween.passed >= tween.time - 1e-4f;
			if (tween.time > 0) Engine.Call(() => tween.apply(done ? 1 : tween.passed / tween.time));
			if (done)
			{
				tweens.Remove(tween);
				if (tween.complete != null) Engine.Call(tween.complete);
			}
		}
	}
}
