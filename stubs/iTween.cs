// Stand-in for iTween, a tweening library for Unity that no registry serves: MoveTo, ScaleTo and
// Hash, tweening for real, one step each frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInExpo }
	public enum LoopType { pingPong }

	Hashtable args;
	bool scale, local;
	Vector3 from, to;
	float elapsed;

	// Keys are read without regard to case, as iTween does.
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i].ToString ().ToLower ()] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Launch (target, args, false);
	public static void ScaleTo (GameObject target, Hashtable args) => Launch (target, args, true);

	static void Launch (GameObject target, Hashtable args, bool scale)
	{
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
		tween.local = args ["islocal"] is true;
		tween.from = scale ? target.transform.localScale : tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = scale ? new Vector3 (Convert.ToSingle (args ["x"]), Convert.ToSingle (args ["y"]), Convert.ToSingle (args ["z"])) : (Vector3)args ["position"];
	}

	void Update ()
	{
		float time = Convert.ToSingle (args ["time"]);
		bool pingPong = args ["looptype"] is LoopType.pingPong;
		elapsed += Time.deltaTime;
		float p = Math.Min (elapsed / time, 1);
		if (pingPong) {
			// Each leg lasts time: to the target, then back, for ever.
			p = elapsed % (2 * time) / time;
			p = p > 1 ? 2 - p : p;
		}
		if (args ["easetype"] is EaseType.easeInExpo)
			p = p <= 0 ? 0 : (float)Math.Pow (2, 10 * (p - 1));
		var value = from + (to - from) * p;
		if (scale)
			transform.localScale = value;
		else if (local)
			transform.localPosition = value;
		else
			transform.position = value;
		if (!pingPong && elapsed >= time) {
			Destroy (this);
			if (args ["oncomplete"] is string message)
				((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (message);
		}
	}
}
