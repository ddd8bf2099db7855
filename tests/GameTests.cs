/*
 * Plays the game's scenes without a screen. Each test resets through Program.Start, feeds input by
 * setting Input's fields, runs Engine.Frame, then reads objects, texts, preferences and recorded
 * sounds. Engine, Input, PlayerPrefs and the game's counters are static, so every test begins with
 * a Program.Start that clears what the test before left. A press counts only in a frame where
 * Input.was is still false, which is why Release runs frames before the next Touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's features, played through the example host's scenes on the Unity stand-in.
public class GameTests
{
	static void Frames (int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// One frame after setting the position, so scripts see the press in its first frame.
	/// </summary>
	static void Touch (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.touch = true;
		Frames (1);
	}

	/// <summary>
	/// The first frame already leaves Input.was false, so a later Touch is a fresh press.
	/// </summary>
	static void Release ()
	{
		Input.touch = false;
		Frames (2);
	}

	// A new touch in the middle of the screen, dragged dx pixels right and dy up.
	static void Drag (float dx, float dy)
	{
		Release ();
		// (600, 400) is the centre of the 1200 by 800 screen; the second Touch keeps the finger
		// down at the dragged point.
		Touch (600, 400);
		Touch (600 + dx, 400 + dy);
	}

	static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

	static Vector3 At (string name) => Find (name).transform.position;

	static string Text (string name) => Find (name).GetComponent<Text> ().text;

	static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

	static string[] Played ()
	{
		var names = Engine.played.Select (c => c.name).ToArray ();
		Engine.played.Clear ();
		return names;
	}

	/// <summary>
	/// Frame one runs the menu's scripts and ends by loading Level, which LoadLevel only queued;
	/// frame two wakes and starts the level's scripts.
	/// </summary>
	static void NewLevel ()
	{
		Program.Start ("Menu");
		Frames (1);
		Application.LoadLevel ("Level");
		Frames (2);
	}

	/// <summary>
	/// Right to the dream at x 3, then left past the start to the one at x -3.
	/// </summary>
	static void TakeBothDreams ()
	{
		Drag (100, 0);
		Frames (20);
		Drag (-100, 0);
		Frames (35);
		Release ();
	}

	static void FallOut ()
	{
		// Runs right off the floor's end, waiting at most 300 frames for the kid to be gone.
		Drag (100, 0);
		for (int i = 0; i < 300 && Find ("Kid") != null; i++)
			Frames (1);
	}

	[Fact]
	public void NewGameSetsThreeLivesAndZeroTotals ()
	{
		// The totals are set before the menu's first frame, and that frame must put them back to 0
		// and lives to 3.
		Program.Start ("Menu");
		PlayerPrefs.SetInt ("TotalTime", 9);
		PlayerPrefs.SetInt ("TotalPoints", 9);
		Frames (1);
		Assert.Equal (new[] { 3, 0, 0 }, new[] { "KidLives", "TotalTime", "TotalPoints" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void DpadRunsAndTurnsTheKidAndShowsWhileTouched ()
	{
		NewLevel ();
		Assert.False (Find ("DpadGui").activeInHierarchy);
		Drag (100, 0);
		Frames (10);
		float x = At ("Kid").x;
		Assert.True (x > 1.5f);
		Assert.True (Find ("DpadGui").activeInHierarchy);
		Assert.Equal (0.5f, At ("DpadGui").x);
		// The knob follows the finger: 700 pixels of a 1200-wide screen is about 0.5833, while the
		// base stays at 600 / 1200 = 0.5.
		Assert.Equal (700f / 1200, At ("DpadKnobGui").x, 4);
		Touch (500, 400);
		Frames (5);
		Assert.True (At ("Kid").x < x);
		Assert.True (Find ("Kid").transform.localScale.x < 0);
		Release ();
		Assert.False (Find ("DpadKnobGui").activeInHierarchy);
	}

	[Fact]
	public void DragUpJumpsWithSoundAndReleaseCutsTheJumpShort ()
	{
		NewLevel ();
		Drag (0, 100);
		Frames (1);
		var body = Find ("Kid").GetComponent<Rigidbody2D> ();
		Assert.True (body.velocity.y > 5);
		Assert.Equal (true, Find ("Kid").GetComponent<Animator> ().parameters["Jump"]);
		Assert.Contains ("jump", Played ());
		Frames (5);
		float rising = body.velocity.y;
		Release ();
		// Letting go must take more than 2 off the upward speed the kid had.
		Assert.True (body.velocity.y < rising - 2);
	}

	[Fact]
	public void DreamRaisesScoreAndShadowWithSound ()
	{
		NewLevel ();
		Drag (100, 0);
		Frames (20);
		Assert.Single (Engine.objects, o => o.tag == "Pickup");
		Assert.Equal ("Score: 1", Text ("Score"));
		Assert.Equal ("Score: 1", Text ("ScoreShadow"));
		Assert.Contains ("pickup", Played ());
	}

	[Fact]
	public void ClockCountsSecondsAndShadowCopiesIt ()
	{
		NewLevel ();
		Frames (110);
		Assert.Equal ("Time: 2", Text ("Timer"));
		Assert.Equal ("Time: 2", Text ("TimerShadow"));
	}

	[Fact]
	public void TakingAllDreamsSavesTotalsAndLoadsTheNextScene ()
	{
		NewLevel ();
		TakeBothDreams ();
		Assert.Equal (2, PlayerPrefs.GetInt ("TotalPoints"));
		Assert.Equal ("Time: " + PlayerPrefs.GetInt ("TotalTime"), Text ("Timer"));
		Frames (90);
		Assert.Equal ("Level", Application.loadedLevelName);
		Frames (12);
		Assert.Equal ("Credits", Application.loadedLevelName);
	}

	[Fact]
	public void TotalsAreNotSavedWithNoLifeLeft ()
	{
		// Starting at Level skips the menu, so with the cleared preferences KidLives reads 0; the
		// score counts, but TotalPoints must stay 5.
		Program.Start ("Level");
		PlayerPrefs.SetInt ("TotalPoints", 5);
		TakeBothDreams ();
		Assert.Equal ("Score: 2", Text ("Score"));
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalPoints"));
	}

	[Fact]
	public void EnemyHitCostsALifeAndStopsKidAndEnemies ()
	{
		NewLevel ();
		for (int i = 0; i < 1500 && PlayerControl.Alive; i++)
			Frames (1);
		var kid = Find ("Kid");
		Assert.False (kid.GetComponent<PlayerControl> ().enabled);
		Assert.Equal (true, kid.GetComponent<Animator> ().parameters["Die"]);
		Assert.Contains ("ouch", Played ());
		Assert.Equal (2, Lives.KidLives);
		Assert.Equal (2, PlayerPrefs.GetInt ("KidLives"));
		float x = At ("Kid").x;
		var monster = At ("Monster2");
		Drag (100, 0);
		Frames (5);
		// After the hit, neither the kid nor the enemies move, even with input.
		Assert.Equal (x, At ("Kid").x);
		Assert.Equal (monster, At ("Monster2"));
	}

	[Fact]
	public void FallingOutRestartsTheLevelOrEndsTheGameWithNoLivesLeft ()
	{
		NewLevel ();
		FallOut ();
		Assert.Null (Find ("Kid"));
		Assert.False (Find ("Main Camera").GetComponent<CameraFollow> ().enabled);
		Frames (102);
		Assert.Equal ("Level", Application.loadedLevelName);
		Assert.NotNull (Find ("Kid"));

		// Skipping the menu again leaves no lives, so the same fall ends in Game Over.
		Program.Start ("Level");
		FallOut ();
		Frames (102);
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void EnemiesChaseTheKidAlsoOnTheLevelReloadedAfterAHit ()
	{
		NewLevel ();
		var kid = Find ("Kid");
		var enemies = new[] { "Monster1", "Monster2", "SmallMatriuska" };
		void AssertEnemiesCloseIn ()
		{
			var before = enemies.Select (e => Distance (At (e), At ("Kid"))).ToArray ();
			Frames (50);
			for (int i = 0; i < enemies.Length; i++)
				Assert.True (Distance (At (enemies[i]), At ("Kid")) < before[i] - 0.5f, enemies[i]);
		}
		AssertEnemiesCloseIn ();

		// On the level that reloads after the kid is hit and falls out.
		for (int i = 0; i < 1500 && !(PlayerControl.Alive && Find ("Kid") != kid); i++)
			Frames (1);
		AssertEnemiesCloseIn ();

		// Heading left and down, the matriuska turns toward where the kid has run.
		Drag (100, 0);
		Frames (30);
		Release ();
		var from = At ("SmallMatriuska");
		Frames (1);
		Vector3 step = At ("SmallMatriuska") - from, toKid = At ("Kid") - from;
		// Cross product over both lengths is the sine of the angle between the step and the line
		// to the kid. For a step of (1, 0) and toKid of (2, 0.01) it is 0.005, which rounds to 0.
		Assert.Equal (0, (step.x * toKid.y - step.y * toKid.x) / Distance (step, new Vector3 ()) / Distance (toKid, new Vector3 ()), 2);
	}

	[Fact]
	public void SmallMatriuskaIsRemovedOutOfBounds ()
	{
		NewLevel ();
		Find ("SmallMatriuska").transform.position = new Vector3 (40, 0, 0);
		Frames (1);
		Assert.Null (Find ("SmallMatriuska"));
	}

	[Fact]
	public void Monster1BouncesAlongTheSideOfTheGroundItHits ()
	{
		Program.Start ("Level");
		Frames (1);
		var monster = Find ("Monster1");
		var body = monster.GetComponent<Rigidbody2D> ();
		// The ground is 24 x 1 at (0, -1): its left, right, top and bottom sides.
		foreach (var (x, y, bounceX, bounceY) in new[] { (-12.4f, -1f, 0, -1), (12.4f, -1f, 0, 1), (5f, -0.1f, -1, 0), (5f, -1.9f, 1, 0) }) {
			// Parked far above for a frame, so each case starts clear of the ground before being
			// set at rest against one side.
			monster.transform.position = new Vector3 (0, 20, 0);
			Frames (1);
			monster.transform.position = new Vector3 (x, y, 0);
			body.velocity = new Vector2 ();
			Frames (1);
			// Only signs are checked: on the left side it moves down, on the right up, on top left
			// and on the bottom right, so along the side and not away.
			Assert.Equal ((bounceX, bounceY), (Math.Sign (body.velocity.x), Math.Sign (body.velocity.y)));
		}
	}

	[Fact]
	public void PlatformsCircleTheirStartAndTurnAtEachMargin ()
	{
		Program.Start ("Level");
		Vector3 centre = At ("Circular"), rightLeft = At ("RightLeft"), upDown = At ("UpDown");
		var xs = new List<float> ();
		var ys = new List<float> ();
		for (int i = 0; i < 400; i++) {
			Frames (1);
			Assert.Equal (1, Distance (At ("Circular"), centre), 3);
			xs.Add (At ("RightLeft").x - rightLeft.x);
			ys.Add (At ("UpDown").y - upDown.y);
		}
		// Over 400 frames RightLeft swings about 2 each way and UpDown about 1, within 0.05.
		Assert.InRange (xs.Min (), -2.05f, -1.95f);
		Assert.InRange (xs.Max (), 1.95f, 2.05f);
		Assert.InRange (ys.Min (), -1.05f, -0.95f);
		Assert.InRange (ys.Max (), 0.95f, 1.05f);
	}

	[Fact]
	public void CameraFollowsTheKid ()
	{
		NewLevel ();
		Drag (100, 0);
		Frames (10);
		// The camera takes the kid's x and y and keeps the z of -10 set in Level.
		Assert.Equal (new Vector3 (At ("Kid").x, At ("Kid").y, -10), At ("Main Camera"));
	}

	[Fact]
	public void MusicVolumeComesFromSettingsAndMuteStopsEffects ()
	{
		Program.Start ("Menu");
		PlayerPrefs.SetFloat ("Volumen", 0.5f);
		Frames (1);
		var music = Find ("Music").GetComponent<AudioSource> ();
		Assert.Equal (0.5f, music.volume);
		Assert.False (music.mute);
		PlayerPrefs.SetInt ("Mute", 1);
		Application.LoadLevel ("Level");
		Frames (2);
		Drag (100, 0);
		Frames (20);
		Assert.True (music.mute);
		Assert.Equal ("Score: 1", Text ("Score"));
		// Muted, the dream still scores but no clip is recorded.
		Assert.Empty (Played ());
	}

	[Theory]
	[InlineData ("Game Over", 475, 300, 0)]
	[InlineData ("Credits", 1000, 600, 9)]
	public void ScreenButtonLoadsTheMenuAndEscapeQuits (string scene, float x, float y, int totalPoints)
	{
		Program.Start (scene);
		PlayerPrefs.SetInt ("TotalPoints", 9);
		Touch (10, 10);
		Assert.Equal (scene, Application.loadedLevelName);
		Release ();
		// GUI y runs down from the top, so on the 800-high screen pixel y 300 is GUI y 500 and 600
		// is 200. Game Over must zero TotalPoints, while Credits keeps 9.
		Touch (x, y);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (totalPoints, PlayerPrefs.GetInt ("TotalPoints"));

		Program.Start (scene);
		Frames (1);
		Assert.False (Engine.quit);
		Input.keys.Add (KeyCode.Escape);
		Frames (1);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void OneMusicObjectLastsAcrossScenes ()
	{
		Program.Start ("Menu");
		Frames (1);
		var music = Find ("Music");
		Application.LoadLevel ("Level");
		Frames (1);
		Application.LoadLevel ("Menu");
		Frames (2);
		// After going to Level and back, the first Music object is still the only one.
		Assert.Same (music, Engine.objects.Single (o => o.name == "Music"));
	}
}
