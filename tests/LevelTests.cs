/*
 * Plays whole rounds through Play command lines and checks the outcome in GameManager,
 * PlayerPrefs, scene objects found by name, Time.timeScale and the lines printed to output. The
 * tests cover the start of a round, each level's timer length, zombie attacks, game-over and win
 * detection and their dialog texts, the saved track counter, pause and resume, and the replay,
 * next, main-menu, support and store buttons. They also cover the drive knob and cameras, the
 * pedals, the animal's clips and the map pin's pulse. Most tests start level 1 with StartLevel;
 * the rest load the scene for the level under test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
	/// <summary>
	/// Finds the object again on each access, so the property sees whichever 2DController the
	/// current scene holds.
	/// </summary>
	static Controller Controller => Find ("2DController").GetComponent<Controller> ();

	[Fact]
	public void RoundStartsAndShowsTheKills ()
	{
		// Stale values from an earlier round show that starting a level resets health to 50 and
		// kills to 0.
		Game.PlayerHealth = 5;
		Game.NumOfEnemiesHit = 2;
		StartLevel ();
		Assert.Equal (50, Game.PlayerHealth);
		Assert.Equal (0, Game.NumOfEnemiesHit);
		Assert.Null (Find ("DialogBox"));
		Game.NumOfEnemiesHit = 2;
		// A kill count set after the start shows on the label within 0.05 s, so the label is
		// refreshed from GameManager while the round runs.
		Play ("wait 0.05");
		Assert.Equal ("2/3", Text ("ZombieKilled"));
	}

	[Theory]
	[InlineData (2, "00 : 37")]
	[InlineData (10, "00 : 65")]
	[InlineData (0, null)]
	public void TimerGivesEachLevelItsSeconds (int level, string text)
	{
		// Scene 2 is loaded each time, but the timer length follows currentLevel: 37 s for level 2
		// and 65 s for level 10. Level 0 is checked only for the game-over sound at load.
		Game.currentLevel = level;
		Play ("load 2");
		if (text != null)
			Assert.Equal (text, Text ("Timer"));
		else
			Assert.Equal (1, Printed ("sound GameOverSound"));
	}

	[Fact]
	public void TimerEndsTheRoundOnce ()
	{
		StartLevel ();
		Play ("wait 28.8");
		// With one second left the seconds are not padded: the label reads "00 : 1", not "00 :
		// 01".
		Assert.Equal ("00 : 1", Text ("Timer"));
		Assert.Equal (0, Printed ("sound GameOverSound"));
		Play ("wait 2");
		// The timer ends the round once: the sound and the fail-screen ad each print exactly once,
		// even though time keeps running.
		Assert.Equal (1, Printed ("sound GameOverSound"));
		Assert.Equal (1, Printed ("ad: game fail screen"));
	}

	[Fact]
	public void ZombiesAttackOnceTheHelpScreenIsTapped ()
	{
		StartLevel ();
		var zombie = Find ("Zombie1").transform;
		Play ("wait 1");
		// Until the help screen is tapped, the zombie stays at z 6; one second after the tap it
		// has reached about z 4.
		Assert.Equal (6f, zombie.position.z, 2);
		Play ("2DController hideHelpScreen");
		Play ("wait 1");
		Assert.Equal (4f, zombie.position.z, 1);
		Play ("wait 0.3");
		Assert.Equal (45, Game.PlayerHealth);
		Assert.NotNull (Find ("Blood"));
		Assert.Equal (45f, Find ("HealthSlider").GetComponent<Slider> ().value);
		Assert.Equal ("attack1", Playing ("ZombieModel1"));
		Assert.Equal (1, Printed ("sound Zombieattack"));
		Play ("wait 0.5");
		Assert.Null (Find ("Blood"));
		// After the first bite the blood clears within 0.5 s and health holds at 45; the second
		// bite comes within the next 0.6 s and leaves 40.
		Assert.Equal (45, Game.PlayerHealth);
		Play ("wait 0.6");
		Assert.Equal (40, Game.PlayerHealth);
	}

	[Theory]
	[InlineData ("health")]
	[InlineData ("timer")]
	[InlineData ("animal")]
	public void GameOverShowsOnlyItsDialog (string cause)
	{
		StartLevel ();
		// Each of the three causes ends the round: health at 0, level 1's timer running out by
		// 28.9 s, or the cow entering TriggerZone.
		if (cause == "health")
			Game.PlayerHealth = 0;
		else if (cause == "timer")
			Play ("wait 28.9");
		else
			Play ("TriggerZone OnTriggerEnter Cow");
		Play ("wait 0.1");
		Assert.Equal (1, Printed ("sound GameOverSound"));
		Assert.Equal (1, Printed ("ad: game fail screen"));
		Assert.Null (Find ("DialogBox"));
		Play ("wait 0.6");
		Assert.NotNull (Find ("GameOverText"));
		Assert.All (new [] { "WinText", "PauseText", "ResumeBtn", "NextButton" }, name => Assert.Null (Find (name)));
		// The dialog shows within 0.6 s while time still runs, and Time.timeScale reaches 0 only
		// within the next 0.5 s.
		Assert.Equal (1, Time.timeScale);
		Play ("wait 0.5");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void GameOverAndWinAreDetectedOncePerRoundAndGameOverComesFirst ()
	{
		StartLevel ();
		// Both ends are met in the same frame; only game over is counted, and currentLevel stays 1
		// because a win would have raised it.
		Game.PlayerHealth = 0;
		Game.NumOfEnemiesHit = 3;
		Play ("wait 0.3");
		Assert.Equal (1, Printed ("sound GameOverSound"));
		Assert.Equal (0, Printed ("sound WinSound"));
		Assert.Equal (1, Game.currentLevel);
	}

	[Fact]
	public void KillingTheLevelsEnemiesWins ()
	{
		PlayerPrefs.SetInt ("trackcounter", 1);
		StartLevel ();
		Play ("Enemy1 DeadAction");
		Play ("Enemy2 DeadAction");
		Play ("Enemy3 DeadAction");
		Play ("wait 1.1");
		// A win moves currentLevel to the next level and saves the track counter, one above the
		// saved 1.
		Assert.Equal (2, Game.currentLevel);
		Assert.Equal (2, PlayerPrefs.GetInt ("trackcounter"));
		Assert.Equal (1, Printed ("sound WinSound"));
		Assert.Equal (1, Printed ("ad: game complete screen"));
		Assert.NotNull (Find ("WinText"));
		Assert.NotNull (Find ("NextButton"));
		Assert.All (new [] { "GameOverText", "PauseText", "ResumeBtn", "SupportUsBtn" }, name => Assert.Null (Find (name)));
		Assert.Equal (0, Time.timeScale);
	}

	// The track counter goes up by one, stops at 10 and never goes down; winning level 10 shows the
	// support button instead of the next one.
	[Theory]
	[InlineData (1, 1, 2)]
	[InlineData (5, 1, 5)]
	[InlineData (10, 10, 10)]
	public void WinRaisesTheTrackCounter (int saved, int level, int counter)
	{
		// Cases: saved 1 after level 1 becomes 2, saved 5 after level 1 stays 5, and saved 10
		// after level 10 stays 10.
		PlayerPrefs.SetInt ("trackcounter", saved);
		Game.currentLevel = level;
		Play ("load " + (level + 1));
		Game.NumOfEnemiesHit = 3;
		Play ("wait 0.6");
		Assert.Equal (counter, PlayerPrefs.GetInt ("trackcounter"));
		Assert.Equal (level == 10, Find ("SupportUsBtn") != null);
		Assert.Equal (level != 10, Find ("NextButton") != null);
	}

	[Fact]
	public void PauseShowsItsDialogWhileTheGameRuns ()
	{
		StartLevel ();
		Play ("2DController pauseButton");
		Assert.Equal (1, Printed ("sound ClickSound"));
		Assert.Equal (1, Printed ("ad: game paused"));
		Play ("wait 0.6");
		Assert.NotNull (Find ("PauseText"));
		Assert.NotNull (Find ("ResumeBtn"));
		Assert.All (new [] { "GameOverText", "WinText", "NextButton" }, name => Assert.Null (Find (name)));
		Play ("wait 1");
		// Unlike game over and win, pause leaves Time.timeScale at 1 after the dialog shows.
		Assert.Equal (1, Time.timeScale);
		Play ("2DController resumeBtn");
		Assert.Null (Find ("DialogBox"));
		Assert.Equal (1, Time.timeScale);
		// A later dialog shows its own texts again.
		Game.NumOfEnemiesHit = 3;
		// The win texts appear after an earlier pause dialog, so the pause texts hidden before
		// don't carry over.
		Play ("wait 0.6");
		Assert.NotNull (Find ("WinText"));
		Assert.NotNull (Find ("NextButton"));
	}

	[Fact]
	public void ReplayNextAndMainMenu ()
	{
		StartLevel ();
		Game.NumOfEnemiesHit = 3;
		Play ("wait 1.1");
		Play ("2DController replayBtn");
		Play ("wait 0.1");
		// Replay after a win reloads scene 2 with currentLevel at 1 again; Next then loads scene 3
		// and lets time run.
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Game.currentLevel);
		Game.NumOfEnemiesHit = 3;
		Play ("wait 1.1");
		Play ("2DController NextBtn");
		Play ("wait 0.1");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Play ("2DController mainMenuBtn");
		Play ("wait 0.05");
		Assert.Equal (1, Printed ("ad: back to main menu"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void SupportDialogOpensAndCloses ()
	{
		StartLevel ();
		Play ("2DController supportGame");
		Assert.NotNull (Find ("SupportDialog"));
		Play ("2DController noThanksBtn");
		Assert.Null (Find ("SupportDialog"));
		Play ("2DController supportGame");
		Play ("2DController giveDonation");
		Assert.Null (Find ("SupportDialog"));
	}

	[Fact]
	public void RateUsAndMoreFunOpenTheStorePages ()
	{
		StartLevel ();
		Play ("2DController rateUsBtn");
		Play ("2DController moreFunBtn");
		// Each store link prints once, built from the app's bundle identifier and its company
		// name.
		Assert.Equal (1, Printed ("OpenURL market://details?id=" + Application.bundleIdentifier));
		Assert.Equal (1, Printed ("OpenURL market://search?q=pub:" + Application.companyName));
	}

	[Fact]
	public void DriveKnobAndCameras ()
	{
		StartLevel ();
		var nob = Find ("Nob").transform;
		Play ("2DController SetCurrentCamera");
		Assert.True (Find ("ExternalCamera").GetComponent<Camera> ().enabled);
		Play ("2DController hideHelpScreen");
		Play ("2DController DriveForward");
		// DriveForward toggles drive: the first call turns it off and moves the knob down to y
		// −0.53 within about half a second; the second turns it on with the knob at 0.28.
		Assert.False (Controller.isDriveEnabled);
		Play ("wait 0.25");
		Assert.InRange (nob.localPosition.y, -0.52f, 0.27f);
		Play ("wait 0.3");
		Assert.Equal (-0.53f, nob.localPosition.y, 2);
		Play ("2DController DriveForward");
		Play ("wait 0.55");
		Assert.True (Controller.isDriveEnabled);
		Assert.Equal (0.28f, nob.localPosition.y, 2);
		Play ("2DController DriveBack");
		Assert.False (Controller.isDriveEnabled);
		// The counter's parity picks the camera: even the driver's with the dashboard at x -8.
		Play ("2DController SetCurrentCamera");
		Assert.True (Find ("DriverCamera").GetComponent<Camera> ().enabled);
		Assert.False (Find ("ExternalCamera").GetComponent<Camera> ().enabled);
		Assert.Equal (-8f, Find ("DashBoard").transform.localPosition.x);
		Play ("2DController SetCurrentCamera");
		Assert.False (Find ("DriverCamera").GetComponent<Camera> ().enabled);
		Assert.Equal (0f, Find ("DashBoard").transform.localPosition.x);
	}

	[Fact]
	public void PedalsAreIgnoredWhilePausedOrOver ()
	{
		StartLevel ();
		Play ("press Accel");
		// Before the help screen is tapped, a press is ignored.
		Assert.False (Controller.isAccelEnabled);
		Play ("2DController hideHelpScreen");
		Play ("press Accel");
		Play ("press Break");
		Assert.True (Controller.isAccelEnabled);
		Assert.True (Controller.isBreakEnabled);
		Play ("release Accel");
		Assert.False (Controller.isAccelEnabled);
		Play ("TriggerZone OnTriggerEnter Cow");
		Play ("release Break");
		// After the cow ends the round, releasing Break is ignored, so the flag stays true.
		Assert.True (Controller.isBreakEnabled);
	}

	[Fact]
	public void AnimalIdlesEatsThenHolds ()
	{
		StartLevel ();
		// The cow plays Idle at 3.1 s, Eat_Drink at 6.1 and 9.1 s, and Idle again at 12.1 s.
		Play ("wait 3.1");
		Assert.Equal ("Idle", Playing ("Cow"));
		Play ("wait 3");
		Assert.Equal ("Eat_Drink", Playing ("Cow"));
		Play ("wait 3");
		Assert.Equal ("Eat_Drink", Playing ("Cow"));
		Play ("wait 3");
		Assert.Equal ("Idle", Playing ("Cow"));
	}

	[Fact]
	public void MapPinZoomsInAndOut ()
	{
		StartLevel ();
		var pin = Find ("Pin").transform;
		Play ("2DController levelMapIndicator");
		Play ("wait 0.5");
		// The pin pulses on x and z: 40 at 0.5 s, between 2 and 39 at 0.75 s, 1 at 1 s, and 40
		// again at 1.5 s.
		Assert.Equal (40f, pin.localScale.x, 1);
		Assert.Equal (40f, pin.localScale.z, 1);
		Play ("wait 0.25");
		Assert.InRange (pin.localScale.x, 2f, 39f);
		Play ("wait 0.25");
		Assert.Equal (1f, pin.localScale.x, 1);
		Play ("wait 0.5");
		Assert.Equal (40f, pin.localScale.x, 1);
	}
}
