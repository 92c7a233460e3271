// Small working replacement for iTween, an outside tweening plug-in that no registry serves: Hash
// and ValueTo only, with a straight (linear) tween run as a coroutine on the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// The arguments of a tween from name, value pairs.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Tweens from "from" to "to" over "time" seconds: each frame sends "onupdate" with the current
	/// value to target, and at the end "oncomplete".
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.StartCoroutine (tween.Tween (target, args));
	}

	IEnumerator Tween(GameObject target, Hashtable args)
	{
		float from = Convert.ToSingle (args ["from"]);
		float to = Convert.ToSingle (args ["to"]);
		float time = Convert.ToSingle (args ["time"]);
		float elapsed = 0f;
		while (elapsed < time) {
			yield return null;
			elapsed += Time.deltaTime;
			target.SendMessage ((string)args ["onupdate"], from + (to - from) * Math.Min (1f, elapsed / time));
		}
		if (args.ContainsKey ("oncomplete")) {
			target.SendMessage ((string)args ["oncomplete"], null);
		}
	}
}
