// Stand-in for the Unity engine (not Unity's code): the frame loop and scene loading that the host
// drives, and the application, input, player preferences and screen that the scripts read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Set by the host: the scenes in build order, each with the code that builds it, and the layer names.
		public static (string name, Action build)[] scenes;
		public static string[] layers;
		public static bool quit;
		public static List<AudioClip> played = new List<AudioClip> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> pending = new List<MonoBehaviour> (), live = new List<MonoBehaviour> ();
		internal static int next = -1;
		static List<(MonoBehaviour b, IEnumerator it, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)> ();

		public static int Scene (string name) => Array.FindIndex (scenes, s => s.name == name);

		// A new run of the game: nothing kept from before, empty preferences, no input.
		public static void Start (int scene)
		{
			objects.ForEach (o => o.keep = false);
			PlayerPrefs.values.Clear ();
			played.Clear ();
			Input.keys.Clear ();
			Input.touch = Input.was = quit = false;
			Load (scene);
		}

		public static void Load (int scene)
		{
			Remove (o => !o.keep);
			next = -1;
			Application.loadedLevel = scene;
			scenes[scene].build ();
		}

		public static void Frame ()
		{
			foreach (var b in pending.FindAll (b => b.gameObject.activeInHierarchy)) {
				pending.Remove (b);
				live.Add (b);
				Call (b, "Awake");
			}
			foreach (var b in Running ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			Each ("FixedUpdate");
			Physics2D.Step ();
			Each ("Update");
			foreach (var c in coroutines.FindAll (c => c.at <= Time.time)) {
				coroutines.Remove (c);
				Resume (c.b, c.it);
			}
			Each ("LateUpdate");
			Each ("OnGUI");
			Time.time += Time.deltaTime;
			Input.was = Input.touch;
			Input.keys.Clear ();
			Remove (o => o.doomed);
			if (next >= 0)
				Load (next);
		}

		internal static void Resume (MonoBehaviour b, IEnumerator it)
		{
			if (it.MoveNext ())
				coroutines.Add ((b, it, Time.time + ((it.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Destroys the objects that match, with their children.
		static void Remove (Predicate<GameObject> match)
		{
			foreach (var o in objects)
				o.gone = match (o) || o.transform.parent?.gameObject.gone == true;
			objects.RemoveAll (o => o.gone);
			live.RemoveAll (b => b.Gone);
			pending.RemoveAll (b => b.Gone);
			coroutines.RemoveAll (c => c.b.Gone);
			Physics2D.contacts.RemoveWhere (p => p.Item1.Gone || p.Item2.Gone);
		}

		static List<MonoBehaviour> Running () => live.FindAll (b => b.enabled && b.gameObject.activeInHierarchy);

		static void Each (string message) { Running ().ForEach (b => Call (b, message)); }

		// Sends a message to a script's method of that name, public or private; an exception is logged.
		internal static void Call (MonoBehaviour b, string message, object arg = null)
		{
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.WriteLine (b.GetType ().Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Engine.scenes[loadedLevel].name;

		public static void LoadLevel (int index) { Engine.next = index; }

		public static void LoadLevel (string name) { Engine.next = Engine.Scene (name); }

		public static void Quit () { Engine.quit = true; }
	}

	public enum KeyCode { Escape = 27 }

	// One touch is reported as the mouse, as Unity does; the host sets it.
	public static class Input
	{
		public static bool touch;
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static bool was;

		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
		public static bool GetMouseButton (int button) => touch;
		public static bool GetMouseButtonDown (int button) => touch && !was;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float> ();

		public static float GetFloat (string key) => values.TryGetValue (key, out var v) ? v : 0;
		public static int GetInt (string key) => (int)GetFloat (key);
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetInt (string key, int value) { values[key] = value; }
	}

	public enum ScreenOrientation { LandscapeLeft = 3 }

	public static class Screen
	{
		public static int width = 1200, height = 800;
		public static ScreenOrientation orientation;
	}
}
