// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours, coroutines, the
// frame loop and scene loading, as far as the game's scripts call them. Not the engine: no
// renderer, no editor; the host builds the scenes and runs the frames (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Alive (Object o) => !(o is null) && !o.destroyed;
		public static implicit operator bool (Object o) => Alive (o);
		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) => Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				foreach (var child in go.transform.children.ToList ())
					Destroy (child.gameObject);
				go.transform.parent = null;
				go.components.ForEach (c => c.destroyed = true);
				Engine.objects.Remove (go);
			} else if (obj is Component c)
				c.gameObject.components.Remove (c);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component
		{
			var c = (T)Activator.CreateInstance (typeof (T), true);
			c.gameObject = this;
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return components.OfType<T> ().Concat (transform.children.Where (t => t.gameObject.activeSelf)
				.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Call (methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> () where T : Component => gameObject.GetComponentsInChildren<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine { public IEnumerator body; public string name; public double until; public int frame; public bool stopped; }
		class Invoke { public string name; public double next; public float rate; }

		internal bool awoken, started;
		List<Routine> routines = new List<Routine> ();
		List<Invoke> invokes = new List<Invoke> ();

		public static void print (object message) => Debug.Log (message);

		// Calls the method of that name, public or private, with no argument or the value; one that
		// returns IEnumerator runs as a coroutine. False when this behaviour has no such method.
		internal bool Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
			if (method == null)
				return false;
			var parameters = method.GetParameters ();
			object[] args = null;
			if (parameters.Length == 1)
				args = new [] { value is IConvertible && parameters [0].ParameterType.IsPrimitive ? Convert.ChangeType (value, parameters [0].ParameterType) : value };
			try {
				if (method.Invoke (this, args) is IEnumerator routine)
					StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		public void StartCoroutine (IEnumerator routine) => Run (new Routine { body = routine });

		public void StartCoroutine (string methodName)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Run (new Routine { body = (IEnumerator)method.Invoke (this, null), name = methodName });
		}

		public void StopCoroutine (string methodName) => routines.ForEach (r => r.stopped |= r.name == methodName);

		public void StopAllCoroutines () => routines.ForEach (r => r.stopped = true);

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Invoke { name = methodName, next = Engine.clock + time, rate = repeatRate });
		}

		void Run (Routine r)
		{
			routines.Add (r);
			Step (r);
		}

		// Runs the coroutine to its next yield; it waits a frame, or the scaled seconds it asks for.
		void Step (Routine r)
		{
			bool more = false;
			try {
				more = !r.stopped && r.body.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
			}
			if (!more || r.stopped) {
				routines.Remove (r);
				return;
			}
			r.frame = Engine.frameCount;
			r.until = Engine.clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal void Resume ()
		{
			foreach (var r in routines.ToList ())
				if (r.frame < Engine.frameCount && Engine.clock >= r.until - 1e-4)
					Step (r);
			foreach (var i in invokes)
				while (Engine.clock >= i.next - 1e-4) {
					Call (i.name);
					i.next += i.rate;
				}
		}
	}

	public class WaitForEndOfFrame { }
	public class WaitForFixedUpdate { }
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's part of the engine: the scenes it registers, and one frame at a time.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static int frameCount, pendingLevel = -1;
		internal static double clock;
		static bool building;

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ());
		}

		static bool Live (MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

		// Awake for each behaviour of an active object that has not had it (after a scene is built).
		internal static void Wake ()
		{
			if (building)
				return;
			foreach (var b in Behaviours ())
				if (!b.awoken && Live (b)) {
					b.awoken = true;
					b.Call ("Awake");
				}
		}

		/// <summary>
		/// One frame of the given seconds: pending Starts, Updates, coroutines and invokes, then a
		/// pending LoadLevel.
		/// </summary>
		public static void Frame (float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Behaviours ())
				if (!b.started && b.enabled && Live (b)) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (var b in Behaviours ())
				if (b.started && b.enabled && Live (b))
					b.Call ("Update");
			foreach (var b in Behaviours ())
				if (Live (b))
					b.Resume ();
			if (pendingLevel >= 0)
				Load ();
		}

		static void Load ()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			if (!scenes.ContainsKey (index)) {
				Debug.Log ("Level " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var o in objects.ToList ())
				if (o.transform.parent == null && !o.kept)
					Object.Destroy (o);
			building = true;
			scenes [index] ();
			building = false;
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Wake ();
		}

		/// <summary>
		/// A fresh world: no objects, time at 0 and running.
		/// </summary>
		public static void Reset ()
		{
			objects.ToList ().ForEach (Object.Destroy);
			pendingLevel = -1;
			clock = Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Debug.last = null;
		}
	}

	public static class Application
	{
		public static string bundleIdentifier, companyName;
		public static int loadedLevel;

		// The scene is loaded at the end of the frame.
		public static void LoadLevel (int index) => Engine.pendingLevel = index;

		// No store or browser here: the address is printed.
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Debug
	{
		internal static string last;

		// The same line again right after it is not printed again, as Unity's console collapses it.
		public static void Log (object message)
		{
			string line = "" + message;
			if (line != last)
				Console.WriteLine (line);
			last = line;
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>
	/// Kept in a file, so that the prefs last from one run to the next as on a device.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = "prefs.txt";
		static Dictionary<string, object> prefs;

		public static string path { get => file; set { file = value; prefs = null; } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null)
					return prefs;
				prefs = new Dictionary<string, object> ();
				if (System.IO.File.Exists (file))
					foreach (var line in System.IO.File.ReadAllLines (file)) {
						var f = line.Split ('\t');
						prefs [f [0]] = f [1] == "i" ? int.Parse (f [2]) : f [1] == "f" ? float.Parse (f [2], CultureInfo) : (object)f [2];
					}
				return prefs;
			}
		}

		static System.Globalization.CultureInfo CultureInfo => System.Globalization.CultureInfo.InvariantCulture;

		static void Set (string key, object value)
		{
			Prefs [key] = value;
			System.IO.File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString (p.Value, CultureInfo)));
		}

		static T Get<T> (string key, T defaultValue) => Prefs.TryGetValue (key, out var v) && v is T t ? t : defaultValue;

		public static int GetInt (string key, int defaultValue = 0) => Get (key, defaultValue);
		public static float GetFloat (string key, float defaultValue = 0) => Get (key, defaultValue);
		public static string GetString (string key, string defaultValue = "") => Get (key, defaultValue);
		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value);
	}
}
