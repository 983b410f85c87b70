// Stand-in for iTween, the tween library: Hash, MoveFrom and FadeTo. Each tween is a component on
// its target that plays frame by frame; MoveFrom works on the local position.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutCubic }

	Hashtable args;
	bool fade, running, done;
	float begun, alphaFrom;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	// The target goes at once to the given x, and after the delay moves back to where it stood.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		var t = Add(target, args, false);
		t.to = target.transform.localPosition;
		t.from = new Vector3(Number(args, "x"), t.to.y, t.to.z);
		target.transform.localPosition = t.from;
	}

	// After the delay the target's GUITexture alpha goes from where it then stands to "alpha".
	public static void FadeTo(GameObject target, Hashtable args) => Add(target, args, true);

	static iTween Add(GameObject target, Hashtable args, bool fade)
	{
		var t = target.AddComponent<iTween>();
		t.args = args;
		t.fade = fade;
		t.begun = Time.time;
		return t;
	}

	static float Number(Hashtable args, string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;

	void Update()
	{
		float t = (Time.time - begun - Number(args, "delay")) / Number(args, "time");
		if (t < 0 || done)
			return;
		var image = gameObject.guiTexture;
		if (fade && !running)
			alphaFrom = image.color.a;
		running = true;
		done = t >= 1;
		t = Mathf.Clamp01(t);
		float eased = Convert.ToString(args["easetype"]).ToLower() == "easeincubic" ? t * t * t : 1 - (1 - t) * (1 - t) * (1 - t);
		if (fade)
			image.color.a = Mathf.Lerp(alphaFrom, Number(args, "alpha"), eased);
		else
			transform.localPosition = Vector3.Lerp(from, to, eased);
	}
}
