// A small working replacement for the iTween asset: linear fades of a Text's or Image's alpha.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a Graphic's alpha linearly after a delay and ignores any easetype, unlike iTween, whose
/// default ease is easeOutExpo.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	float delay, time, elapsed, from, to;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	static float Get(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Stop(target);
		iTween t = target.AddComponent<iTween>();
		t.delay = Get(args, "delay");
		t.time = Get(args, "time");
		t.to = Get(args, "alpha");
	}

	public static void FadeFrom(GameObject target, Hashtable args)
	{
		Graphic g = target.GetComponent<Graphic>();
		FadeTo(target, iTween.Hash("alpha", g.alpha, "delay", Get(args, "delay"), "time", Get(args, "time")));
		g.alpha = Get(args, "alpha");
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			Destroy(t);
	}

	void Update()
	{
		Graphic g = GetComponent<Graphic>();
		delay -= Time.deltaTime;
		if (delay > 0)
			return;
		if (!running)
		{
			running = true;
			from = g.alpha;
		}
		elapsed += Time.deltaTime;
		g.alpha = Mathf.Lerp(from, to, elapsed / time);
		if (elapsed >= time)
			Destroy(this);
	}
}
