// Stand-in for the iTween animation library and its iTweenPath component: MoveTo and ScaleTo run linearly over
// time after a delay as a component on the target, and paths are followed node to node by percentage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale, begun;
	Hashtable args;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the world position to the "x" and "y" given over "time" after "delay".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, false, args);
	}

	/// <summary>Scales to "scale" over "time" after "delay".</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, true, args);
	}

	/// <summary>A new tween replaces one of the same kind on the same object.</summary>
	static void Add(GameObject target, bool scale, Hashtable args)
	{
		foreach (iTween old in target.components.FindAll(c => c is iTween && ((iTween)c).scale == scale))
			DestroyImmediate(old);
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.args = args;
	}

	public static void Stop(GameObject target)
	{
		foreach (Component tween in target.components.FindAll(c => c is iTween))
			DestroyImmediate(tween);
	}

	/// <summary>Pauses every tween in the scene.</summary>
	public static void Pause()
	{
		foreach (iTween tween in FindObjectsOfType<iTween>())
			tween.enabled = false;
	}

	float Arg(string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < Arg("delay"))
			return;
		if (!begun)
		{
			begun = true;
			from = to = scale ? transform.localScale : transform.position;
			if (scale)
				to = (Vector3)args["scale"];
			if (args.ContainsKey("x"))
				to.x = Arg("x");
			if (args.ContainsKey("y") && !scale)
				to.y = Arg("y");
		}
		float done = Arg("time") <= 0 ? 1 : Math.Min(1, (elapsed - Arg("delay")) / Arg("time"));
		if (scale)
			transform.localScale = from + (to - from) * done;
		else
			transform.position = from + (to - from) * done;
		if (done >= 1)
			DestroyImmediate(this);
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>The point at percent (clamped to 0..1) of the way along the nodes, each leg an equal share.</summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		float along = Math.Max(0, Math.Min(1, percent)) * (path.Length - 1);
		int leg = Math.Min((int)along, path.Length - 2);
		return path[leg] + (path[leg + 1] - path[leg]) * (along - leg);
	}
}

public class iTweenPath : MonoBehaviour
{
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>The nodes of the active path whose object has this name.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = Array.Find(FindObjectsOfType<iTweenPath>(), p => p.name == requestedName);
		return path == null ? null : path.nodes.ToArray();
	}
}
