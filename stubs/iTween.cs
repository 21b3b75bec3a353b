// Stand-in for the iTween library: each tween is a component that, after "delay" seconds, takes
// "time" seconds to bring x and y, or the alpha, to their targets.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string property;
	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash (params object[] pairs) {
		var hash = new Hashtable ();
		for (int i = 0; i < pairs.Length; i += 2) hash [pairs [i]] = pairs [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Add (target, "position", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Add (target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, "alpha", args); }

	static void Add (GameObject target, string property, Hashtable args) {
		var tween = target.AddComponent<iTween> ();
		tween.property = property;
		tween.args = args;
		tween.from = tween.Value;
		tween.to = property == "alpha" ? new Vector3 (tween.Get ("alpha"), 0, 0) : new Vector3 (tween.Get ("x"), tween.Get ("y"), tween.from.z);
	}

	float Get (string key) { return Convert.ToSingle (args [key]); }

	/// <summary>The tweened value; the alpha travels in x.</summary>
	Vector3 Value {
		get { return property == "alpha" ? new Vector3 (gameObject.guiTexture.color.a, 0, 0) : property == "position" ? transform.position : transform.localScale; }
		set {
			if (property == "alpha") gameObject.guiTexture.color.a = value.x;
			else if (property == "position") transform.position = value;
			else transform.localScale = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Clamp ((elapsed - Get ("delay")) / Get ("time"), 0, 1);
		float e = args ["easetype"] as string == "easeOutQuint" ? 1 - (float) Math.Pow (1 - t, 5) : t;
		Value = new Vector3 (from.x * (1 - e) + to.x * e, from.y * (1 - e) + to.y * e, from.z);
	}
}
