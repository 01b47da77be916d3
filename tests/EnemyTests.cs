/*
 * Drives enemies through command lines sent with Play and checks what each does: the clip Playing
 * reports, its moveSpeed, its position and the shared GameManager state. The tests cover walking
 * the path and pausing, the look-around, injured-run and stop commands, shooting the player,
 * leaving after a number of shots, hit and death reactions, and which hit clip follows the current
 * one. Each test builds on the fresh World its constructor sets up and mostly starts level 1 with
 * StartLevel.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : World
{
	static TerrorBehaviour1 Enemy (int n) => Find ("Enemy" + n).GetComponent<TerrorBehaviour1> ();

	[Fact]
	public void EnemyWalksItsPathAndPauses ()
	{
		StartLevel ();
		var enemy = Enemy (1);
		Play ("Enemy1 doCommand 0");
		// The expected speed depends on the run clip that command 0 started: Run2 means 3, any
		// other clip 1.5.
		Assert.Equal (Playing ("Enemy1") == "Run2" ? 3f : 1.5f, enemy.moveSpeed);
		var start = enemy.transform.position;
		Play ("wait 1");
		// One second at moveSpeed should cover moveSpeed units, checked to one decimal place; for
		// example, 1.5 units at speed 1.5.
		Assert.Equal (enemy.moveSpeed, Vector3.Distance (start, enemy.transform.position), 1);
		// A pause of 2 seconds: the enemy holds its place with its Animation off at 1.9 s and is
		// moving again by 2.1 s.
		Play ("Enemy1 SetPauseAnimation 2");
		var paused = enemy.transform.position;
		Play ("wait 1.9");
		Assert.Equal (paused, enemy.transform.position);
		Assert.False (enemy.GetComponent<Animation> ().enabled);
		Play ("wait 0.2");
		Assert.True (enemy.GetComponent<Animation> ().enabled);
		Assert.NotEqual (0, enemy.moveSpeed);
		// At the end of its path.
		Play ("wait 17");
		var end = enemy.transform.position;
		// About 21 seconds after the command, the enemy stands at z −8 and within 0.3 of one of
		// three x positions: −3, 0 or 3.
		Assert.Equal (-8f, end.z, 0);
		Assert.Contains (new [] { -3f, 0f, 3f }, x => System.Math.Abs (end.x - x) < 0.3f);
	}

	[Fact]
	public void CommandsLookAroundStopOrRunInjured ()
	{
		StartLevel ();
		Play ("Enemy1 doCommand 4");
		Play ("wait 0.25");
		Assert.Contains (Playing ("Enemy1"), new [] { "LookAround2", "SitdownLookAround", "IdleSitdownOnce" });
		// The test sets hp to 50 before command 1, and with that value the command plays InjuryRun
		// at speed 2.
		Find ("Enemy2").GetComponent<Status> ().hp = 50;
		Play ("Enemy2 doCommand 1");
		Assert.Equal ("InjuryRun", Playing ("Enemy2"));
		Assert.Equal (2f, Enemy (2).moveSpeed);
		Play ("Enemy3 doCommand 5");
		var at = Enemy (3).transform.position;
		Play ("wait 0.5");
		// Command 5 turns off both the behaviour and its Animation, and the position stays the
		// same over the next half second.
		Assert.False (Enemy (3).enabled);
		Assert.False (Enemy (3).GetComponent<Animation> ().enabled);
		Assert.Equal (at, Enemy (3).transform.position);
	}

	[Fact]
	public void AttackShootsThePlayer ()
	{
		StartLevel ();
		Play ("Enemy1 setAttack");
		Assert.Equal ("ShootForward", Playing ("Enemy1"));
		// One shot prints the Shot1 sound once and takes 5 from the 50 health that StartLevel
		// sets, and the slider shows the new value.
		Assert.Equal (1, Printed ("sound Shot1"));
		Assert.Equal (45, Game.PlayerHealth);
		Assert.NotNull (Find ("Blood"));
		Assert.Equal (45f, Find ("HealthSlider").GetComponent<UnityEngine.UI.Slider> ().value);
		Play ("wait 0.6");
		Assert.Null (Find ("Blood"));
	}

	// A level-2 enemy leaves after its 5th or 6th shot; a level-1 one keeps shooting.
	[Fact]
	public void OnlyEnemiesAboveLevelOneLeave ()
	{
		// Level 10's 65 s outlast the shots.
		Game.currentLevel = 10;
		// Scene indices run one above the level, so scene 11 is level 10.
		Play ("load 11");
		Play ("Enemy2 setAttack");
		Play ("wait 13");
		// Each shot costs 5, so (50 − health) / 5 counts shots; 25 health left means 5 shots.
		Assert.InRange ((50 - Game.PlayerHealth) / 5, 5, 6);
		Assert.Equal (1, Printed ("Bullets limit reached !"));
		// With health refilled, Enemy1 must still be firing after 16 s: at most 15 health means at
		// least 7 shots, more than the 6 an enemy that leaves fires.
		Game.PlayerHealth = 50;
		Play ("Enemy1 setAttack");
		Play ("wait 16");
		Assert.True (Game.PlayerHealth <= 15);
	}

	[Fact]
	public void HitEnemyRunsInjuredAndDeadEnemyCounts ()
	{
		StartLevel ();
		Play ("Enemy1 doCommand 0");
		Play ("Enemy1 HittedAction");
		Assert.Equal ("HittedStand", Playing ("Enemy1"));
		// After a hit, the enemy stands still on HittedStand for under a second, then runs injured
		// at speed 2.
		Assert.Equal (0f, Enemy (1).moveSpeed);
		Play ("wait 1");
		Assert.Equal ("InjuryRun", Playing ("Enemy1"));
		Assert.Equal (2f, Enemy (1).moveSpeed);
		Play ("Enemy1 DeadAction");
		Assert.Equal (1, Game.NumOfEnemiesHit);
		// DeadAction counts the kill at once and turns off every collider under the enemy, so the
		// enemy can't be hit twice.
		Assert.All (Find ("Enemy1").GetComponentsInChildren<Collider> (), c => Assert.False (c.enabled));
		Play ("wait 0.6");
		// Death plays on the EnemyModel1 child, not on Enemy1, and the path mover's Stop leaves
		// splineMove disabled.
		Assert.Equal ("Death", Playing ("EnemyModel1"));
		Assert.False (Find ("Enemy1").GetComponent<SWS.splineMove> ().enabled);
		Assert.Equal ("1/3", Text ("ZombieKilled"));
	}

	[Fact]
	public void HitClipFollowsTheCurrentClip ()
	{
		StartLevel ();
		var animation = Find ("Enemy1").GetComponent<Animation> ();
		animation.CrossFade ("SitdownLookAround");
		Play ("Enemy1 HittedAction");
		// The hit clip follows the clip playing at that moment: SitdownLookAround gives
		// HittedSitdown.
		Assert.Equal ("HittedSitdown", Playing ("Enemy1"));
		// While shooting, either hit clip.
		bool shootPos = false, stand = false;
		// Either hit clip may follow ShootForward, so the test repeats the hit until it has seen
		// both or 60 tries have passed, then requires both.
		for (int i = 0; i < 60 && !(shootPos && stand); i++) {
			animation.CrossFade ("ShootForward");
			Play ("Enemy1 HittedAction");
			shootPos |= Playing ("Enemy1") == "HittedShootPos";
			stand |= Playing ("Enemy1") == "HittedStand";
		}
		Assert.True (shootPos && stand);
	}
}
