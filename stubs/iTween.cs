// Stand-in for iTween: MoveTo moves an object to the given x, y, z over "time" seconds with its
// ease, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutQuad }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = tween.to = target.transform.position;
		if (args.Contains("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) tween.to.z = Convert.ToSingle(args["z"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Math.Min(elapsed / time, 1);
		// easeInOutQuad
		k = k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
		transform.position = from + (to - from) * k;
		if (elapsed >= time) enabled = false;
	}
}
