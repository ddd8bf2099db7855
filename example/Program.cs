// The example host: it does Unity's part for the game, as the stand-in for Unity's player. It builds
// the game's scenes in code from the real classes of src/ and runs them on the Unity stand-in of
// stubs/, on commands typed at it, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Everything goes through Command, so a scene given as the first argument loads just as a
	/// typed load line would. The loop ends when input runs out or a script calls Application.Quit,
	/// which sets Engine.quit.
	/// </summary>
	public static void Main (string[] args)
	{
		Start ("Menu");
		if (args.Length > 0)
			Command ("load " + args[0]);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start (string scene)
	{
		// Order matters: Ground sits at index 8 and Ground() looks it up by name, and the empty
		// entries hold the later names in place.
		Engine.layers = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };
		// A scene's number is its place here: Menu 0, Level 1, Credits 2, Game Over 3.
		// Engine.Start then drops everything kept from before and clears preferences and input,
		// which is why the tests call this to reset.
		Engine.scenes = new (string, Action)[] {
			("Menu", Menu),
			("Level", Level),
			("Credits", () => Make ("Credits").AddComponent<Credits> ().mainSkin = new GUISkin ()),
			("Game Over", () => Make ("Game Over").AddComponent<GameOver> ().mainSkin = new GUISkin ()),
		};
		Engine.Start (Engine.Scene (scene));
	}

	static void Command (string line)
	{
		// Runs of spaces give no empty words. On a blank line, words[0] throws and is reported
		// below like any bad command, and reading goes on.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words[0]) {
			case "touch":
				// The touch stays down until release; it counts as a press only in the next frame,
				// since each frame copies touch into Input.was.
				Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
				Input.touch = true;
				break;
			case "release":
				Input.touch = false;
				break;
			case "pref":
				PlayerPrefs.SetFloat (words[1], float.Parse (words[2]));
				break;
			case "key":
				// Keys last one frame: Engine.Frame clears the set after each frame.
				Input.keys.Add (Enum.Parse<KeyCode> (words[1]));
				break;
			case "load":
				// The name is the rest of the line, not words[1], so load Game Over works.
				// Engine.Load rebuilds at once, while Application.LoadLevel waits for the end of a
				// frame.
				int scene = Engine.Scene (line.Trim ().Substring (5));
				Engine.Load (scene < 0 ? throw new ArgumentException ("no such scene") : scene);
				break;
			case "frames":
				// Stops early once a script quits; with n at zero or below no frame runs, but the
				// status still prints.
				for (int n = int.Parse (words[1]); n > 0 && !Engine.quit; n--)
					Engine.Frame ();
				Console.WriteLine (Status ());
				break;
			default:
				throw new ArgumentException ("no such command");
			}
		} catch (Exception e) {
			Console.WriteLine ("can't read '" + line + "': " + e.Message);
		}
	}

	static string Status ()
	{
		// One line per report; the sound list is emptied after it, so each report shows only the
		// sounds since the last one.
		string s = Application.loadedLevelName;
		var kid = GameObject.FindGameObjectWithTag ("Player");
		if (kid != null)
			s += " kid=" + At (kid) + " alive=" + PlayerControl.Alive + " grounded=" + PlayerControl.grounded;
		s += " lives=" + Lives.KidLives;
		foreach (var o in Engine.objects) {
			// && binds tighter than ||. Listed are the camera, enemies, ground-tagged objects
			// other than the floor named Ground (the moving platforms), and active GUI textures.
			if (o.tag == "MainCamera" || o.tag == "Enemy" || o.tag == "ground" && o.name != "Ground" || o.GetComponent<GUITexture> () != null && o.activeInHierarchy)
				s += " " + o.name + "=" + At (o);
			var music = o.GetComponent<AudioSource> ();
			if (music != null)
				s += " music=" + music.volume + (music.mute ? " muted" : "");
			var text = o.GetComponent<Text> ();
			if (text != null)
				s += " [" + text.text + "]";
		}
		s += " sounds=" + string.Join (",", Engine.played.Select (c => c.name));
		Engine.played.Clear ();
		foreach (var key in new[] { "KidLives", "TotalPoints", "TotalTime" })
			s += " " + key + "=" + PlayerPrefs.GetInt (key);
		return s;
	}

	static string At (GameObject o) => string.Format ("({0:0.00},{1:0.00})", o.transform.position.x, o.transform.position.y);

	/// <summary>
	/// Zero width, the default, means no collider, which suits marker objects such as the ground
	/// checks.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, float width = 0, float height = 0)
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, y, 0);
		if (width > 0)
			o.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return o;
	}

	static GameObject Ground (string name, float x, float y, float width, float height)
	{
		var o = Make (name, "ground", x, y, width, height);
		o.layer = LayerMask.NameToLayer ("Ground");
		return o;
	}

	static Text Hud (string name) => Make (name).AddComponent<Text> ();

	/// <summary>
	/// The clips get names so that played sounds read back as pickup, jump, matriuska and ouch.
	/// </summary>
	static void Menu ()
	{
		Make ("Initialize").AddComponent<Initialize> ();
		var music = Make ("Music");
		music.AddComponent<MyUnitySingleton> ();
		var sound = music.AddComponent<SoundMusic> ();
		sound.Music = music.AddComponent<AudioSource> ();
		sound.pickupClip = new AudioClip { name = "pickup" };
		sound.JumpClick = new AudioClip { name = "jump" };
		sound.MatriuskaSon = new AudioClip { name = "matriuska" };
		sound.Ouch = new AudioClip { name = "ouch" };
	}

	// The kid stands on the ground at x 0, a dream on each side; the enemies start some seconds away
	// and wake before the kid.
	static void Level ()
	{
		var camera = Make ("Main Camera", "MainCamera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraFollow> ();
		// The floor is 24 wide and 1 high at (0, -1); the moving platforms below are tagged ground
		// too.
		Ground ("Ground", 0, -1, 24, 1);

		var monster1 = Make ("Monster1", "Enemy", -10, 8, 1, 1);
		// Gravity scale 0 keeps Monster1 from dropping from its start at (-10, 8).
		monster1.AddComponent<Rigidbody2D> ().gravityScale = 0;
		monster1.AddComponent<Animator> ();
		monster1.AddComponent<Monster1Motion> ().moveSpeed = 1;
		Make ("Monster2", "Enemy", 10, 8, 1, 1).AddComponent<Monster2Motion> ().moveSpeed = 1;
		var matriuska = Make ("SmallMatriuska", "Enemy", 30, 15, 1, 1);
		matriuska.AddComponent<SpriteRenderer> ();
		matriuska.AddComponent<SmallMatriuskaMotion> ().moveSpeed = 2;

		var kid = Make ("Kid", "Player", 0, 0, 1, 1);
		kid.AddComponent<Rigidbody2D> ().mass = 3;
		kid.AddComponent<Animator> ();
		kid.AddComponent<SpriteRenderer> ();
		var control = kid.AddComponent<PlayerControl> ();
		// The kid is at the origin, so these offsets read the same in world and local terms; as
		// children they are destroyed with the kid.
		Make ("groundCheckR", "Untagged", 0.4f, -0.6f).transform.parent = kid.transform;
		Make ("groundCheckL", "Untagged", -0.4f, -0.6f).transform.parent = kid.transform;
		control.dynamicDpad = Make ("Dpad").AddComponent<DynamicDpad> ();
		control.dpadGui = Make ("DpadGui").AddComponent<GUITexture> ();
		control.dpadKnobGui = Make ("DpadKnobGui").AddComponent<GUITexture> ();

		var score = Hud ("Score");
		score.gameObject.AddComponent<Score> ();
		// Each shadow is given the Text it copies.
		Hud ("ScoreShadow").gameObject.AddComponent<ScoreShadow> ().guiCopy = score;
		var timer = Hud ("Timer");
		timer.gameObject.AddComponent<Timer> ();
		Hud ("TimerShadow").gameObject.AddComponent<TimerShadow> ().guiCopy = timer;
		var game = Make ("Game");
		game.AddComponent<Lives> ();
		game.AddComponent<Level> ();

		foreach (var x in new[] { 3f, -3f }) {
			var dream = Make ("Dream", "Pickup", x, 0, 1, 1);
			dream.GetComponent<BoxCollider2D> ().isTrigger = true;
			dream.AddComponent<DreamPickup> ();
		}

		Ground ("Circular", -6, 4, 3, 0.5f).AddComponent<PlatformCircularMotion> ().speed = 1;
		var rightLeft = Ground ("RightLeft", 6, 3, 3, 0.5f).AddComponent<PlatformRightLeftMotion> ();
		rightLeft.moveSpeed = 2;
		rightLeft.MarginXLeft = rightLeft.MarginXRight = 3;
		var upDown = Ground ("UpDown", 9, 5, 3, 0.5f).AddComponent<PlatformUpDownMotion> ();
		upDown.moveSpeed = 1;
		upDown.MarginYUp = upDown.MarginYDown = 2;

		// A 200-wide trigger 15 below the floor, under everything that falls off.
		var remover = Make ("Remover", "Untagged", 0, -15, 200, 2);
		remover.GetComponent<BoxCollider2D> ().isTrigger = true;
		remover.AddComponent<Remover> ();
	}
}
