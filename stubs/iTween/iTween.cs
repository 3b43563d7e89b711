// Small replacement for iTween (outside code, not served): ValueTo, RotateTo and Stop. Each tween
// is a component of its GameObject, so several run at once there, in scaled time, and go with it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	private Hashtable args;
	private float from, to, time, elapsed;
	private bool rotate, stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Sends onupdate the current value each frame, then oncomplete to oncompletetarget.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), false);
	}

	// Turns the object about y to the given angle.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, target.transform.eulerAngles.y, Convert.ToSingle(args["y"]), true);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
		{
			iTween tween = c as iTween;
			if (tween == null) continue;
			tween.stopped = true;
			Destroy(tween);
		}
	}

	private static void Launch(GameObject target, Hashtable args, float from, float to, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = from;
		tween.to = to;
		tween.time = Convert.ToSingle(args["time"]);
		tween.rotate = rotate;
	}

	// Linear, the only ease the game uses.
	private void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float percent = elapsed + Engine.EPSILON >= time ? 1f : elapsed / time;
		float value = from + (to - from) * percent;
		if (rotate)
		{
			Vector3 angles = transform.eulerAngles;
			transform.eulerAngles = new Vector3(angles.x, value, angles.z);
		}
		else if (args["onupdate"] != null)
		{
			gameObject.SendMessage((string)args["onupdate"], value);
		}
		if (percent < 1f) return;
		stopped = true;
		Destroy(this);
		if (args["oncomplete"] != null)
		{
			GameObject target = (args["oncompletetarget"] as GameObject) ?? gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
