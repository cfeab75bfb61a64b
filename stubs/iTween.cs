// Stand-in for iTween, a tweening library (a small working replacement, not iTween's code): MoveTo
// eases an object's position to x, y (and z) over time seconds of scaled game time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring
	}

	private Vector3 from;

	private Vector3 to;

	private float time;

	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// A new move on the same object replaces the one that runs.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 from = target.transform.position;
		tween.from = from;
		tween.to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		tween.time = Number(args, "time", 1f);
		tween.elapsed = 0f;
		tween.enabled = true;
	}

	private static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>
	/// The spring curve overshoots a little and settles; the move ends exactly at the target.
	/// </summary>
	private void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1f);
		float eased = 1f - (float)(Math.Pow(1f - t, 4) * Math.Cos(3 * Math.PI * t));
		transform.position = new Vector3(from.x + (to.x - from.x) * eased, from.y + (to.y - from.y) * eased, from.z + (to.z - from.z) * eased);
		if (t >= 1f)
		{
			enabled = false;
		}
	}
}
