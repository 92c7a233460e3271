using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part around the menu: runs frames, turns a typed line into a button's click and reads
/// what the screen shows.
/// </summary>
public static class Host
{
	/// <summary>
	/// What the scene shows, by object path: shown or hidden, label texts, slider values, image
	/// sprites and colours, panel offsets.
	/// </summary>
	public static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> screen = new Dictionary<string, string> ();
		foreach (GameObject o in Engine.Objects) {
			string path = Path (o);
			screen [path] = o.activeSelf ? "shown" : "hidden";
			Text text = o.GetComponent<Text> ();
			Slider slider = o.GetComponent<Slider> ();
			Image image = o.GetComponent<Image> ();
			RectTransform rect = o.GetComponent<RectTransform> ();
			if (text != null) {
				screen [path + " text"] = text.text;
			}
			if (slider != null) {
				screen [path + " value"] = slider.value.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture);
			}
			if (image != null) {
				screen [path + " sprite"] = image.sprite == null ? "none" : image.sprite.name;
				screen [path + " color"] = image.color.ToString ();
			}
			if (rect != null) {
				screen [path + " offset"] = rect.offsetMin + " " + rect.offsetMax;
			}
		}
		return screen;
	}

	public static string Path(GameObject o)
	{
		return o.transform.parent == null ? o.name : Path (o.transform.parent.gameObject) + "/" + o.name;
	}

	/// <summary>
	/// The scene object with this path or name, hidden ones too.
	/// </summary>
	public static GameObject Find(string path)
	{
		return Engine.Objects.FirstOrDefault (o => Path (o) == path) ?? Engine.Objects.FirstOrDefault (o => o.name == path);
	}

	/// <summary>
	/// Runs frames until every coroutine and tween has finished and the screen holds still.
	/// </summary>
	public static void Settle()
	{
		Dictionary<string, string> before = Snapshot ();
		for (int i = 0; i < 10000; i++) {
			Engine.Frame ();
			Dictionary<string, string> now = Snapshot ();
			if (!Engine.Busy && now.Count == before.Count && now.All (p => before [p.Key] == p.Value)) {
				return;
			}
			before = now;
		}
	}

	/// <summary>
	/// Runs a typed line, then frames until the screen settles. The line is a public handler of the
	/// menu with its one argument, as a button's click calls it (a number, a text or the name of a
	/// scene object), or offline / online for the device's network. Returns null, or a one-line
	/// message when the line can't run.
	/// </summary>
	public static string Run(MM_manager menu, string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words [1] : string.Empty;
		if (words [0] == "offline" || words [0] == "online") {
			Application.internetReachability = words [0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			return null;
		}
		MethodInfo handler = typeof(MM_manager).GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).FirstOrDefault (m => m.Name == words [0]);
		if (handler == null || handler.GetParameters ().Length > 1) {
			return words [0] + " is not a button's handler";
		}
		object[] args = new object[handler.GetParameters ().Length];
		if (args.Length == 1) {
			Type type = handler.GetParameters () [0].ParameterType;
			int number;
			if (type == typeof(int)) {
				if (!int.TryParse (arg, out number)) {
					return handler.Name + " takes a number";
				}
				args [0] = number;
			} else if (type == typeof(GameObject)) {
				args [0] = Find (arg);
				if (args [0] == null) {
					return "no object " + arg + " in the scene";
				}
			} else {
				args [0] = arg;
			}
		}
		string message = null;
		try {
			handler.Invoke (menu, args);
		} catch (TargetInvocationException e) {
			message = handler.Name + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message;
		}
		Settle ();
		return message;
	}
}
