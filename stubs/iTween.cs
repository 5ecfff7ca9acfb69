// Stand-in for iTween: a small tween library. MoveTo and ScaleAdd ease a target in scaled time, as a component that the engine's frame loop moves on.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInQuad, spring }
	public enum LoopType { none, pingPong }

	Vector3 from, by;
	bool scale, pingPong;
	float time, elapsed;
	EaseType easeType;

	public static Hashtable Hash (params object[] args) {
		var hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Tween (target, args, false);
	}

	public static void ScaleAdd (GameObject target, Hashtable args) {
		Tween (target, args, true);
	}

	static void Tween (GameObject target, Hashtable args, bool scale) {
		var tween = target.AddComponent<iTween> ();
		var from = scale ? target.transform.localScale : target.transform.position;
		// For MoveTo, a missing x or y converts to 0 and drives that axis to 0, whereas iTween
		// leaves axes it is not given unchanged.
		float x = Convert.ToSingle (args["x"]), y = Convert.ToSingle (args["y"]);
		tween.from = from;
		tween.by = scale ? new Vector3 (x, y, 0) : new Vector3 (x - from.x, y - from.y, 0);
		tween.scale = scale;
		tween.time = Convert.ToSingle (args["time"]);
		tween.easeType = args["easeType"] as EaseType? ?? (EaseType) Enum.Parse (typeof (EaseType), (string) args["easeType"]);
		tween.pingPong = args["loopType"] as LoopType? == LoopType.pingPong;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float p = elapsed / time;
		if (pingPong)
			p = (int) p % 2 == 0 ? p % 1 : 1 - p % 1;
		else
			p = Math.Min (p, 1);
		float eased = easeType == EaseType.easeInQuad ? p * p : 1 - (float) (Math.Cos (p * Math.PI * 3) * Math.Pow (1 - p, 3));
		var value = new Vector3 (from.x + by.x * eased, from.y + by.y * eased, from.z);
		if (scale)
			transform.localScale = value;
		else
			transform.position = value;
		if (!pingPong && p == 1)
			Destroy (this);
	}
}
