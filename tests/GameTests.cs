/*
 * Drives the game through Program.Play the way a player would, with typed wait, click and keys
 * lines, and checks the returned text of GUI draw lines and shown objects. Each test starts with
 * Load, which builds a level and plays its first frame. Helpers then wait frame by frame, place a
 * zombie by hand and click on it. All state lives in the engine's static fields, so each test must
 * put back what it changes, such as the streaming progress or a leftover score object.
 */
using System;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so the tests run one after another.
public class GameTests
{
	static string Load(int level)
	{
		Application.build = Program.Build;
		// The scene list is static and a level load clears only objects not marked to be kept, so
		// a Score(Clone) left by an earlier test is removed here.
		GameObject.Destroy(GameObject.Find("Score(Clone)"));
		Application.LoadLevel(level);
		return Program.Play("wait 1");
		}

	// Play frames until done, at most 30 s of game time.
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1800 && !done(); ++i)
			Program.Play("wait 1");
		}

	static Enemy[] Zombies() => GameObject.FindObjectsOfType<Enemy>();
	static Vector3 Rogue() => GameObject.Find("Rogue").transform.position;

	// Put the first zombie at (0, 0, z), let it rise and click on it.
	static string ShootZombie(float z)
	{
		Load(2);
		Zombies()[0].transform.position = new Vector3(0, 0, z);
		// Thirty frames, half a second, gives the zombie time to finish rising before it is
		// clicked.
		Program.Play("wait 30");
		return Program.Play(AtZombie());
		}

	/// <summary>
	/// Column 400 is the screen's centre. The row moves 20 pixels per unit of z away from row 225,
	/// so a zombie at z 8 is clicked at row 65.
	/// </summary>
	static string AtZombie() => "click 400 " + (225 - 20 * Zombies()[0].transform.position.z);

	[Fact]
	public void TitleClickBringsLoadingScreen()
	{
		Assert.Contains("title (0, 0, 800, 450)", Load(0));
		Assert.Contains("intro (0, 0, 800, 450)", Program.Play("click 1 1"));
		}

	[Fact]
	public void LoadingDrawsBarUntilStreamedThenClickStartsGame()
	{
		Load(1);
		// Progress is set back to 1 before any assert, so a failing check cannot leave the level
		// unstreamed for the tests that follow.
		Application.progress = 0.5f;
		string streaming = Program.Play("click 1 1");
		Application.progress = 1;
		Assert.Contains("bar (20, 362, 375, 30)", streaming);
		Assert.DoesNotContain("controls", streaming);
		Assert.DoesNotContain("bar", Program.Play("wait 1"));
		Assert.Contains("controls (0, 0, 800, 450)", Program.Play("click 1 1"));
		}

	[Fact]
	public void WavesStartWithOneZombieNearTheRogueAndComeEveryFewSeconds()
	{
		Load(2);
		var p = Assert.Single(Zombies()).transform.position;
		Assert.True(Math.Abs(p.x) <= 8 && p.y == 0 && Math.Abs(p.z) <= 15);
		// A zero speed holds the first zombie in place, so it cannot reach the rogue while the
		// wave timer runs.
		Zombies()[0].movespeed = 0;
		Program.Play("wait 269");
		Assert.Single(Zombies());
		Program.Play("wait 1");
		Assert.Equal(2, Zombies().Length);
		}

	[Fact]
	public void ZombieRisesThenClosesOnTheRogueAndRaisesItsAxe()
	{
		Load(2);
		var zombie = Zombies()[0];
		var axe = zombie.transform.Find("axe").gameObject;
		zombie.transform.position = new Vector3(0, 0, 4);
		Program.Play("wait 15");
		Assert.Equal(4, zombie.transform.position.z);
		Program.Play("wait 10");
		Assert.True(zombie.transform.position.z < 4);
		Assert.Equal("Untagged", axe.tag);
		Until(() => Vector3.Distance(zombie.transform.position, Rogue()) < 1);
		Program.Play("wait 1");
		Assert.Equal("Axe", axe.tag);
		}

	[Fact]
	public void ClickOnZombieFiresBulletThatKillsIt()
	{
		ShootZombie(8);
		Assert.Single(GameObject.FindObjectsOfType<Bullet>());
		Program.Play("click 1 1");
		Assert.Single(GameObject.FindObjectsOfType<Bullet>());
		string killed = Program.Play("wait 20");
		Assert.Contains("100 (20, 20, 300, 50)", killed);
		Assert.Contains("1 (85, 390, 300, 50)", killed);
		Assert.Contains("Zombie(Clone)", killed);

		// A second bullet into the dying zombie counts no kill; spent bullets leave the scene.
		Program.Play(AtZombie());
		Assert.Contains("1 (85, 390, 300, 50)", Program.Play("wait 20"));
		Assert.DoesNotContain("Zombie(Clone)", Program.Play("wait 90"));
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		}

	[Fact]
	public void KillsRaiseLevelAndWaves()
	{
		ShootZombie(8);
		Assert.Contains("level up (256, 25, 288, 142)", Program.Play("wait 20"));
		Until(() => Zombies().Length == 3);
		Assert.Equal(3, Zombies().Length);
		}

	[Fact]
	public void AxeHitsLowerHealthUntilScoreScreenShowsTheGame()
	{
		ShootZombie(8);
		string hurt = "";
		// Plays until the full-height health bar is gone; the last text then shows the shortened
		// bar that the next assert checks.
		Until(() => !(hurt = Program.Play("wait 1")).Contains("health (700, 415, 72, 29)"));
		Assert.Matches(@"health \(700, 4\d\d, 72, (2[0-8]|1?\d)\)", hurt);
		string end = Program.Play("wait 60");
		Assert.Contains("backdrop (0, 0, 800, 450)", end);
		Assert.Contains("2 (625, 90, 1000, 50)", end);
		Assert.Contains("1 (615, 220, 1000, 50)", end);
		Assert.Contains("100 (605, 355, 1000, 50)", end);
		}

	[Fact]
	public void ScoreScreenTakesFireAfterOneSecondBackToTitle()
	{
		Load(2);
		// Placing the zombie 1.5 units from the rogue lets its axe strike almost at once, so the
		// game ends and loads level 3 quickly.
		Zombies()[0].transform.position = new Vector3(0, 0, 1.5f);
		Until(() => GameObject.Find("Level 3") != null);
		Assert.Contains("backdrop", Program.Play("click 1 1"));
		Program.Play("wait 60");
		string title = Program.Play("click 1 1");
		Assert.Contains("title (0, 0, 800, 450)", title);
		Assert.DoesNotContain("(625, 90", title);
		Assert.Null(GameObject.Find("Score(Clone)"));
		}
}
