// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that
// src/ and example/ call, plus Engine, the frame loop that the host program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms
{
	// The menu imports this namespace and uses none of it.
	interface ISocialPlatform
	{
	}
}

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: the objects of the loaded scene and the frame loop that runs their
	/// behaviours and coroutines.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static string lastError;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static bool Busy { get { return coroutines.Count > 0; } }

		/// <summary>
		/// Drops the objects and coroutines of the scene before, then lets build create the new one.
		/// </summary>
		public static void LoadScene(Action build)
		{
			objects.Clear ();
			coroutines.Clear ();
			build ();
		}

		/// <summary>
		/// One frame: Start once on behaviours not yet started, Update on every enabled behaviour of an
		/// active object, then the coroutines that are due. Time then moves on by one step.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started && b.enabled)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in live.Where (b => b.enabled)) {
				Call (b, "Update");
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				if (c.due <= Time.time) {
					Step (c);
				}
			}
			Time.time += Time.deltaTime;
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) {
				Run (() => m.Invoke (b, null));
			}
		}

		/// <summary>
		/// Runs one piece of script code. As in the engine, an exception is logged and the frame goes
		/// on; the same message is logged once while it repeats.
		/// </summary>
		internal static void Run(Action code)
		{
			try {
				code ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null) {
					e = e.InnerException;
				}
				string message = e.GetType ().Name + ": " + e.Message;
				if (message != lastError) {
					Console.Error.WriteLine (message);
				}
				lastError = message;
			}
		}

		internal static void Start(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine };
			coroutines.Add (c);
			Step (c);
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			Run (() => more = c.routine.MoveNext ());
			if (!more) {
				coroutines.Remove (c);
			} else {
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.due = Time.time + (wait == null ? 0f : wait.seconds);
			}
		}

		class Coroutine
		{
			public IEnumerator routine;
			public float due;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }

		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// The active object of the scene that has this name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of this name, private ones too, on every behaviour of the object, with value
		/// when the method takes one argument.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					received = true;
					m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
			if (!received) {
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		/// <summary>
		/// The direct child of this name, hidden ones too, or null.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}

	public class RectTransform : Component
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start (routine);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return new Vector2 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", x, y);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public class Sprite
	{
		public string name;
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return MathF.Floor (f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// An int from min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next (min, max);
		}
	}

	/// <summary>
	/// Keeps its values in a text file, one key, a tab and the value a line, written on each Set. The
	/// environment variable PLAYERPREFS names the file (default playerprefs.txt in the working
	/// directory); the file is read again when that name changes.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
				if (path != loadedPath) {
					loadedPath = path;
					values = new Dictionary<string, string> ();
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path).Where (l => l.Contains ('\t'))) {
							values [line.Substring (0, line.IndexOf ('\t'))] = line.Substring (line.IndexOf ('\t') + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey (key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.ContainsKey (key) && int.TryParse (Values [key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			float value;
			return Values.ContainsKey (key) && float.TryParse (Values [key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
		}

		public static void SetInt(string key, int value)
		{
			Values [key] = value.ToString (CultureInfo.InvariantCulture);
			File.WriteAllLines (loadedPath, values.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// The device's network state: reachable unless the host switches it.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static event Action quitting;

		/// <summary>
		/// Ends the run: the host program listens to quitting.
		/// </summary>
		public static void Quit()
		{
			if (quitting != null) {
				quitting ();
			}
		}

		/// <summary>
		/// The device's browser is not rebuilt: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Plays its clip, a quarter of a second of engine time.
	/// </summary>
	public class Animation : Behaviour
	{
		const float length = 0.25f;
		float end = -1f;

		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			end = Time.time + length;
		}
	}
}
