// A plain stand-in for the Unity engine: the frame loop, levels, time, input, application and
// saved preferences, with the members that the scripts call and what a host needs to play the
// engine's part (register and load a level, run a frame, set input).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: the loaded level's objects and the frame loop.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)> ();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		internal static double time;
		internal static string pendingLevel;

		/// <summary>The builder that makes the level's objects whenever the level is loaded.</summary>
		public static void Register (string level, Action build)
		{
			levels [level] = build;
		}

		/// <summary>Drops every object of the loaded level at once and builds the named level.</summary>
		public static void Load (string level)
		{
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			Application.loadedLevelName = level;
			levels [level] ();
		}

		/// <summary>An object of the loaded level by name, active or not.</summary>
		public static GameObject Find (string name)
		{
			return objects.FirstOrDefault (o => o.name == name);
		}

		static IEnumerable<Component> ActiveComponents ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components);
		}

		internal static List<MonoBehaviour> Scripts ()
		{
			return ActiveComponents ().OfType<MonoBehaviour> ().ToList ();
		}

		/// <summary>One frame of 1/60 s × Time.timeScale of game time.</summary>
		public static void Frame ()
		{
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			Time.time = (float) time;
			List<MonoBehaviour> scripts = Scripts ();
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && script.gameObject.activeSelf && !script.started) {
					script.started = true;
					script.Call ("Start");
				}
			foreach (string phase in new [] { "FixedUpdate", "Update", "LateUpdate" })
				foreach (MonoBehaviour script in scripts)
					if (script.started && script.enabled && script.gameObject.activeSelf)
						script.Call (phase);
			foreach (var invoke in invokes.Where (i => i.due <= time).ToList ()) {
				invokes.Remove (invoke);
				invoke.script.Call (invoke.method);
			}
			foreach (Rigidbody body in ActiveComponents ().OfType<Rigidbody> ())
				body.transform.position += body.velocity * Time.deltaTime;
			foreach (var destroy in destroys.Where (d => d.due <= time).ToList ()) {
				destroys.Remove (destroy);
				objects.Remove (destroy.obj);
				invokes.RemoveAll (i => i.script.gameObject == destroy.obj);
			}
			Input.EndFrame ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load (level);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, LeftControl }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<string> buttons = new HashSet<string> ();
		/// <summary>The phone's tilt; the host sets it.</summary>
		public static Vector3 acceleration;

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0f; }
		public static bool GetButtonDown (string buttonName) { return buttons.Contains (buttonName); }

		/// <summary>The host presses (down this frame, then held) or releases (up this frame) a key.</summary>
		public static void SetKey (KeyCode key, bool pressed)
		{
			if (pressed && held.Add (key))
				down.Add (key);
			if (!pressed && held.Remove (key))
				up.Add (key);
		}

		/// <summary>The host sets an axis, such as the stick's Horizontal and Vertical; it stays until set again.</summary>
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }

		/// <summary>The host presses a button for this frame.</summary>
		public static void PressButton (string buttonName) { buttons.Add (buttonName); }

		/// <summary>The host lets go of every key, axis, button and tilt.</summary>
		public static void Reset ()
		{
			held.Clear ();
			axes.Clear ();
			acceleration = Vector3.zero;
			EndFrame ();
		}

		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
			buttons.Clear ();
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>The host may set another reachability.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The host may set another platform.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>Set by Quit, for the host.</summary>
		public static bool hasQuit;

		/// <summary>The level is swapped at the end of the frame, as Unity does.</summary>
		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit ()
		{
			foreach (MonoBehaviour script in Engine.Scripts ())
				script.Call ("OnApplicationQuit");
			PlayerPrefs.Save ();
			hasQuit = true;
		}

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>Kept as key=value lines in the file that PLAYERPREFS names, else PlayerPrefs.txt;
	/// read at first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FileName { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		/// <summary>Every key and value, for the host.</summary>
		public static IReadOnlyDictionary<string, int> All { get { return Values; } }

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (FileName))
						foreach (string line in File.ReadAllLines (FileName)) {
							int equals = line.IndexOf ('=');
							values [line.Substring (0, equals)] = int.Parse (line.Substring (equals + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { return Values.TryGetValue (key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { Values [key] = value; }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteAll () { Values.Clear (); }

		public static void Save ()
		{
			File.WriteAllLines (FileName, Values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
