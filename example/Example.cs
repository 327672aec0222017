// The start: it does the engine's part. It builds the "village" scene from the real scripts, runs
// frames, and takes a player's input as lines (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets._2D;

public static class Example
{
	static void Main ()
	{
		Start ();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Do (line);
		if (!Application.hasQuit)
			Application.Quit ();
	}

	/// <summary>Registers the village, loads it and runs its first frame.</summary>
	public static void Start ()
	{
		Engine.Register ("village", Village);
		Engine.Load ("village");
		Engine.Frame ();
	}

	/// <summary>The village scene, as a scene file would give it: plain objects with the real
	/// scripts and their inspector values.</summary>
	static void Village ()
	{
		new GameObject ("GameManager").AddComponent<GameManager> ();
		ScoreManager score = new GameObject ("ScoreManager").AddComponent<ScoreManager> ();
		score.Bestscore = new GameObject ("Bestscore").AddComponent<Text> ();
		score.Bestscore1 = new GameObject ("Bestscore1").AddComponent<Text> ();
		GameObject sound = new GameObject ("SoundManager");
		sound.AddComponent<SoundManager> ().s1 = new [] { sound.AddComponent<AudioSource> (), sound.AddComponent<AudioSource> (), sound.AddComponent<AudioSource> () };
		new GameObject ("Ads").AddComponent<InterstitialAdShow> ();

		Movement12 wolf = new GameObject ("Wolf").AddComponent<Movement12> ();
		wolf.transform.position = new Vector3 (0, 0, 8);
		wolf.speed = 6;
		wolf.pointa = Point ("PointA", 8, 8);
		wolf.pointb = Point ("PointB", 8, -8);
		wolf.pointc = Point ("PointC", -8, -8);
		wolf.pointd = Point ("PointD", -8, 8);

		// The panels wait inactive until the first frame's MENU branch opens the menu. Goat 1's
		// play button sits on the selection panel, so it is on.
		GUIManager gui = new GameObject ("GUI").AddComponent<GUIManager> ();
		foreach (var field in typeof (GUIManager).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			field.SetValue (gui, field.Name == "enemy" ? wolf.gameObject : Inactive (field.Name));
		gui.Play1.SetActive (true);
		gui.GoatUnlockButtons = Enumerable.Range (0, 5).Select (i => Inactive ("GoatUnlockButton" + i)).ToArray ();
		gui.GoatNumUnlock = new int[5];
		gui.anim = gui.gameObject.AddComponent<Animator> ();
		gui.Goatselection = Enumerable.Range (1, 5).Select (i => Inactive ("GoatModel" + i)).ToArray ();
		gui.Goatselection [0].SetActive (true);
		CNJoystick stick = gui.joystick.AddComponent<CNJoystick> ();

		GameObject goat = new GameObject ("Goat") { tag = "player" };
		goat.AddComponent<CharacterController> ();
		Player player = goat.AddComponent<Player> ();
		Animator[] anims = gui.Goatselection.Select (model => model.AddComponent<Animator> ()).ToArray ();
		player.MovementJoystick = stick;
		player.anim = anims [0];
		player.anim2 = anims [1];
		player.anim3 = anims [2];
		player.anim4 = anims [3];
		player.anim5 = anims [4];

		GameObject camera = new GameObject ("Camera") { tag = "MainCamera" };
		camera.AddComponent<Animation> ();
		Follow<SmoothFollow> (camera, goat);
		Follow<SmoothFollowa> (camera, goat);
		Follow<SmoothFollowb> (camera, goat);
		Follow<SmoothFollowc> (camera, goat);
		Follow<SmoothFollowd> (camera, goat);
		Follow<SmoothFollow1> (camera, gui.Goatselection [0]);
		Follow<SmoothFollowa1> (camera, gui.Goatselection [1]);
		Follow<SmoothFollowb1> (camera, gui.Goatselection [2]);
		Follow<SmoothFollowc1> (camera, gui.Goatselection [3]);
		Follow<SmoothFollowd1> (camera, gui.Goatselection [4]);

		new GameObject ("Pump1").AddComponent<PumPScore> ().transform.position = new Vector3 (0, 0, 5);
		new GameObject ("Pump2").AddComponent<PumPScore> ().transform.position = new Vector3 (0, 0, 10);

		RatePopup rate = new GameObject ("Rate").AddComponent<RatePopup> ();
		rate.showPopupFirstTime = 3;
		rate.showPopupRepetative = 5;
		rate.ratePopupOBJ = new GameObject ("ratePopupOBJ");

		GameObject car = new GameObject ("Car");
		car.transform.position = new Vector3 (0, 0, -50);
		car.AddComponent<CharacterController> ();
		PlayerMovement movement = car.AddComponent<PlayerMovement> ();
		movement.maxSpeed = 40;
		movement.positiveAcc = 5;
		movement.brakeAcc = 5;
		movement.rotationSpeed = 10;
		new GameObject ("FrontLeft") { tag = "frontLeft" };
		new GameObject ("FrontRight") { tag = "frontRight" };

		new GameObject ("Character2D") { tag = "Player" }.AddComponent<Platformer2DUserControl> ();
		GameObject restarter = new GameObject ("Restarter");
		restarter.AddComponent<Collider2D> ();
		restarter.AddComponent<Restarter> ();
	}

	static GameObject Inactive (string name)
	{
		GameObject o = new GameObject (name);
		o.SetActive (false);
		return o;
	}

	static GameObject Point (string name, float x, float z)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, 0, z);
		return o;
	}

	static void Follow<T> (GameObject camera, GameObject target) where T : SmoothFollowBase
	{
		T follow = camera.AddComponent<T> ();
		follow.target = target.transform;
		follow.enabled = false;
	}

	/// <summary>One thing a player does; each line that acts is followed by one frame.</summary>
	public static void Do (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			switch (w [0]) {
			case "key":
				Input.SetKey (Key (w [1]), true);
				Engine.Frame ();
				Input.SetKey (Key (w [1]), false);
				return;
			case "hold":
			case "release":
				Input.SetKey (Key (w [1]), w [0] == "hold");
				break;
			case "axis":
				Input.SetAxis (w [1], Number (w [2]));
				break;
			case "tilt":
				Input.acceleration = new Vector3 (Number (w [1]), 0, 0);
				break;
			case "button":
				Input.PressButton (w [1]);
				break;
			case "frames":
				Frames (int.Parse (w [1]));
				return;
			case "wait":
				Frames ((int) Math.Ceiling (Number (w [1]) * 60 / Time.timeScale));
				return;
			case "hit":
				// Goat, or the named other, and the object collide.
				GameObject a = Find (w [1]), b = Find (w.Length > 2 ? w [2] : "Goat");
				a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b }, SendMessageOptions.DontRequireReceiver);
				b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a }, SendMessageOptions.DontRequireReceiver);
				break;
			case "enter":
				GameObject other = Find (w [2]);
				Find (w [1]).SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> () ?? other.AddComponent<Collider2D> (), SendMessageOptions.DontRequireReceiver);
				break;
			case "show":
				Show (Find (w [1]));
				return;
			case "prefs":
				foreach (var pref in PlayerPrefs.All)
					Console.WriteLine (pref.Key + " = " + pref.Value);
				return;
			default:
				if (w.Length != 2)
					throw new ArgumentException ("no command " + w [0]);
				Find (w [0]).SendMessage (w [1]);
				break;
			}
			Engine.Frame ();
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
	}

	static void Frames (int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame ();
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static KeyCode Key (string name)
	{
		return Enum.Parse<KeyCode> (name);
	}

	static GameObject Find (string name)
	{
		return Engine.Find (name) ?? throw new ArgumentException ("no object " + name);
	}

	static void Show (GameObject o)
	{
		Console.WriteLine (o + ", tag " + o.tag + ", position " + o.transform.position);
		foreach (Component c in o.GetComponents<Component> ()) {
			Console.WriteLine ("  " + c.GetType ().Name);
			foreach (var field in c.GetType ().GetFields ())
				Console.WriteLine ("    " + field.Name + ": " + Describe (field.GetValue (c)));
		}
	}

	static string Describe (object value)
	{
		if (value is Array items)
			return "[" + string.Join (", ", items.Cast<object> ().Select (Describe)) + "]";
		return value == null ? "null" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
