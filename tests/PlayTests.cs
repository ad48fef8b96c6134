/*
 * Drives the built scene as the engine would: each test starts from a fresh Scene with PlayerPrefs
 * emptied in memory, calls Begin, then presses InputButtons, sets fields and runs frames, and
 * checks active flags, rotations, positions and PlayerPrefs. The last test runs Program.Main on
 * typed lines and reads its printed output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances and PlayerPrefs is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected readonly Scene scene;

	protected SceneTest ()
	{
		// This clears the keys in memory only; since the dictionary is no longer null, the saved
		// file is not read again.
		PlayerPrefs.DeleteAll ();
		Time.deltaTime = 0.02f;
		scene = new Scene ();
	}
}

public class PlayTests : SceneTest
{
	/// <summary>
	/// The index of the first active step, or -1 when none is shown.
	/// </summary>
	private int step { get { return Array.FindIndex (scene.tutorial.step, s => s.activeSelf); } }

	/// <summary>
	/// Down, then a frame in which Update sees PressedDown and LateUpdate makes it Held; up, then a
	/// frame in which Update sees Released and LateUpdate makes it None.
	/// </summary>
	private void Press (InputButton button)
	{
		button.OnPointerDown ();
		scene.Frame ();
		button.OnPointerUp ();
		scene.Frame ();
	}

	[Fact]
	public void TutorialGoesStepByStepAndIsSavedAsDone ()
	{
		scene.Begin ();
		Assert.Equal (0, step);
		Assert.False (scene.input.btnSwap.gameObject.activeSelf || scene.input.btnW.gameObject.activeSelf);
		Press (scene.input.btnD);
		Press (scene.input.btnSwap);
		Assert.Equal (1, step);
		// Lowering the red counter to 0 moves step 1 on to step 2 within one frame.
		scene.counters.kcRe = 0;
		scene.Frame ();
		Assert.Equal (2, step);
		Press (scene.input.btnSwap);
		Assert.Equal (3, step);
		Assert.True (scene.input.btnW.gameObject.activeSelf);
		Press (scene.input.btnW);
		Assert.Equal (4, step);
		scene.counters.kcBl = 0;
		scene.Frame ();
		Assert.Equal (5, step);
		Assert.Equal (2, PlayerPrefs.GetInt ("tutorial"));
	}

	[Fact]
	public void FinishedTutorialShowsSwapAndWAndNoStep ()
	{
		PlayerPrefs.SetInt ("tutorial", 2);
		scene.Begin ();
		Press (scene.input.btnA);
		Assert.Equal (-1, step);
		Assert.True (scene.input.btnSwap.gameObject.activeSelf && scene.input.btnW.gameObject.activeSelf);
	}

	[Fact]
	public void MirrorTurnsTowardAngleTimesItsHoldersX ()
	{
		TiaController mirror = scene.mirror;
		scene.Begin ();
		mirror.transform.localPosition = new Vector3 (0.5f, 0, 0);
		scene.Frame ();
		// After one frame at deltaTime 0.02 with the holder at x 0.5, guong has turned 0.3 degrees
		// and guong2 0.6.
		Assert.Equal (15 * 0.02f, mirror.guong.transform.rotation.eulerAngles.z, 3);
		Assert.Equal (30 * 0.02f, mirror.guong2.transform.rotation.eulerAngles.z, 3);
		Assert.Equal (0, mirror.guong2.transform.position.x);
		// With guong2 gone, the frame must not throw, and guong keeps turning.
		mirror.guong2 = null;
		scene.Frame ();
		Assert.True (mirror.guong.transform.rotation.eulerAngles.z > 15 * 0.02f);
	}

	[Fact]
	public void EnemyFallsOnlyOnceAPlayerEnters ()
	{
		scene.Begin ();
		foreach (string tag in new[] { "Enemy", "Player" }) {
			GameObject other = new GameObject ("other");
			other.tag = tag;
			scene.trigger.gameObject.SendMessage ("OnTriggerEnter2D", other.AddComponent<Collider2D> ());
			scene.Frame ();
			scene.Frame ();
		}
		// Enemy entries move nothing; after the Player entry, two frames at 0.04 each give 5 -
		// 0.08 = 4.92.
		Assert.Equal (5 - 2 * 2 * 0.02f, scene.trigger.enemyFall1.transform.position.y, 4);
		scene.trigger.enemyFall1 = null;
		scene.Frame ();
	}

	[Fact]
	public void StartRunsTypedActionsAndSaysUnknownWords ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// clam is a public handler and gives DAYCOUNT=1, flap matches none, and press A is
		// followed by a frame after which step1 is active.
		Console.SetIn (new StringReader ("clam\nflap\npress A\n"));
		Program.Main ();
		Assert.Contains ("DAYCOUNT=1", output.ToString ());
		Assert.Contains ("unknown word: flap", output.ToString ());
		// The spaces make step1 match a whole name in the active line.
		Assert.Contains (" step1 ", output.ToString ());
	}
}
