// Replacement for iTween (a tweening library that can't be had here): MoveTo and ScaleTo move and scale the object
// linearly over "time" after "delay", frame by frame; only the members that SwipeBash calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public bool scaling;
	public Vector3 to;
	public bool onlyX;
	public bool onlyY;
	public float delay;
	public float time = 1;
	public float elapsed;
	public bool begun;
	public Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static float Get(Hashtable args, string key, float defaultValue)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	// a new tween of the same kind replaces the one the object has
	static iTween Tween(GameObject target, bool scaling, float time, float delay)
	{
		target.components.RemoveAll(c => c is iTween tween && tween.scaling == scaling);
		iTween added = target.AddComponent<iTween>();
		added.scaling = scaling;
		added.time = time;
		added.delay = delay;
		return added;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Tween(target, false, time, 0).to = position;
	}

	// "x" or "y" alone moves that axis only
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Tween(target, false, Get(args, "time", 1), Get(args, "delay", 0));
		tween.onlyX = args.ContainsKey("x");
		tween.onlyY = args.ContainsKey("y");
		tween.to = new Vector3(Get(args, "x", 0), Get(args, "y", 0), 0);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Tween(target, true, Get(args, "time", 1), Get(args, "delay", 0)).to = (Vector3)args["scale"];
	}

	void Update()
	{
		elapsed += Engine.step;
		if (elapsed < delay)
			return;
		Vector3 now = scaling ? transform.localScale : transform.position;
		if (!begun)
		{
			begun = true;
			from = now;
			if (onlyX)
				to = new Vector3(to.x, now.y, now.z);
			if (onlyY)
				to = new Vector3(now.x, to.y, now.z);
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		Vector3 value = Vector3.Lerp(from, to, t);
		if (scaling)
			transform.localScale = value;
		else
			transform.position = value;
		if (t >= 1)
			gameObject.components.Remove(this);
	}
}
