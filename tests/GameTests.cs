/*
 * Runs the start's own scenes through Program.Do lines and checks the scene, HUD text and cursor
 * state that result. Each test begins from a freshly loaded menu. Round brings a game two frames
 * in, and the helpers read objects by tag, seeing only active scene objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the scripts in the scenes that the start builds, with its typed lines.
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this reloads the menu before every test.
	/// </summary>
	public GameTests () => Program.Begin();

	static void Do (params string[] lines) {
		foreach(var line in lines) Program.Do(line);
	}

	// Play, then two frames: the scene's scripts start, then the first enemies.
	static void Round () => Do("play", "wait 0.04");

	static GameObject One (string tag) => GameObject.FindWithTag(tag);
	static int Count (string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	static Vector3 At (string tag) => One(tag).transform.position;
	/// <summary>
	/// Joins the hud's three Text components in the order Program adds them (score, clock, health),
	/// for example "0/100 0/90 100%".
	/// </summary>
	static string Hud => string.Join(" ", One("hud").components.OfType<Text>().Select(t => t.text));
	static (bool, CursorLockMode) CursorState => (Cursor.visible, Cursor.lockState);

	[Fact]
	public void MenuButtonsQuitAndLoadTheGameWithTheCursorFreed () {
		Do("exit");
		Assert.True(Application.quitAsked);
		Do("play");
		Assert.NotNull(One("Player"));
		Assert.Equal((true, CursorLockMode.Confined), CursorState);
	}

	[Fact]
	public void PlayStartsARoundWithTheScoreOutOfAHundred () {
		Do("play", "wait 0.02");
		Assert.NotNull(One("Player"));
		Assert.Equal(4, Count("Enemy"));
		Assert.Equal((false, CursorLockMode.Locked), CursorState);
		Assert.Equal("0/100 0/90 100%", Hud);
	}

	[Fact]
	public void MouseSteersTheShipWithinBoundX () {
		Round();
		Do("mouse 20");
		Assert.Equal(2.8f, At("Player").x, 0.001f);
		Do("mouse -1000");
		// The expected -6 is the negative of the boundX of 6 that Program gives the ship.
		Assert.Equal(-6f, At("Player").x);
	}

	[Fact]
	public void ButtonsFireFromEitherGunWithASoundAndQFreesTheCursor () {
		Round();
		var output = new StringWriter();
		Console.SetOut(output);
		Do("click 0", "click 1");
		// Button 0's shot is listed first because new objects join Engine.objects in the order
		// they are made.
		Assert.Equal(new[] { -0.6f, 0.6f }, GameObject.FindGameObjectsWithTag("blue").Select(b => b.transform.position.x));
		// Splitting on the phrase yields one more piece than it occurs, hence the minus one; the
		// line comes from the stub's PlayOneShot, caught by the Console.SetOut above.
		Assert.Equal(2, output.ToString().Split("sound played").Length - 1);
		Do("key Q");
		Assert.Equal((true, CursorLockMode.None), CursorState);
	}

	[Fact]
	public void HitsTakeFiveHealthEachAndTheKitGivesTen () {
		Round();
		Do("wait 1", "hit Player yellow", "hit Player Ast", "hit Player Enemy");
		Assert.Equal("1/100 1/90 85%", Hud);
		Assert.Equal((3, 2, 4), (Count("yellow"), Count("Ast"), Count("Enemy")));
		Do("hit Player apteczka");
		Assert.Equal("1/100 1/90 95%", Hud);
		Assert.True(At("apteczka").y > 8.9f);
	}

	[Fact]
	public void AtNoHealthTheShipExplodesAndTheRoundIsLost () {
		Round();
		for(int i = 0; i < 20; i++) Do("hit Player Ast");
		Assert.Null(One("Player"));
		Assert.Null(One("apteczka"));
		// One explosion for each asteroid that hit the ship, and the ship's own.
		Assert.Equal((0, 1, 21), (Count("Enemy"), Count("lost"), Count("boom")));
		// wait 2.98 is 149 frames; a load asked for by LoadScene is carried out at the end of a
		// frame, so the menu is expected within the next two.
		Do("wait 2.98");
		Assert.Null(One("menu"));
		Do("wait 0.02", "wait 0.02");
		Assert.NotNull(One("menu"));
		Assert.Equal((true, CursorLockMode.None), CursorState);
	}

	[Fact]
	public void EnemiesFallFromTheBandAndEachShotDownIsReplacedForAPoint () {
		Round();
		var y = At("Enemy").y;
		Assert.InRange(y, 6.9f, 8f);
		Do("wait 1");
		// Over 50 frames the enemy falls 4, which is 0.08 per frame.
		Assert.Equal(y - 4, At("Enemy").y, 0.01f);
		Do("click 0");
		for(int i = 0; i < 4; i++) Do("hit Enemy blue");
		Assert.Equal((4, 4), (Count("Enemy"), Count("boom")));
		Assert.StartsWith("4/100 ", Hud);
	}

	[Fact]
	public void TouchingEnemiesArePartedAndAnAsteroidReplacesOneItExplodes () {
		Round();
		Do("wait 1", "hit Enemy Enemy");
		// Do pairs the first two live enemies in scene order, so these are the two that touched.
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy").Take(2), e => Assert.InRange(e.transform.position.y, 6.9f, 8f));
		Do("hit Ast Enemy");
		Assert.Equal((4, 1), (Count("Enemy"), Count("boom")));
	}

	[Fact]
	public void EachEnemyFiresASecondAfterItAppearsAndEverySecondAfter () {
		Round();
		Do("wait 0.98");
		Assert.Equal(0, Count("yellow"));
		Do("wait 0.02");
		Assert.Equal(4, Count("yellow"));
		Do("wait 1");
		Assert.Equal(8, Count("yellow"));
	}

	[Fact]
	public void AsteroidsFallScatterAndExplodeAndDriftersMoveAway () {
		Round();
		var asteroid = One("Ast").transform;
		var y = asteroid.position.y;
		Do("wait 1");
		Assert.Equal(y - 1, asteroid.position.y, 0.01f);
		var x = asteroid.position.x;
		var drifter = At("as");
		Do("hit Ast Ast", "hit Ast yellow", "hit as Ast");
		Assert.NotEqual(x, asteroid.position.x);
		Assert.Equal(1, Count("boom"));
		Assert.NotEqual(drifter.x, At("as").x);
		Assert.Equal(194, At("as").z);
	}

	[Fact]
	public void TheBoundaryReplacesWhatReachesItAndSendsTheKitBackUp () {
		Round();
		var reaching = new[] { One("Enemy"), One("Ast"), One("as") };
		Do("wait 1", "hit Enemy delete", "hit Ast delete", "hit as delete", "hit apteczka delete");
		Assert.Equal((4, 2, 1), (Count("Enemy"), Count("Ast"), Count("as")));
		// The originals have left Engine.objects; the counts above come from copies made in their
		// place.
		Assert.All(reaching, o => Assert.DoesNotContain(o, Engine.objects));
		Assert.True(At("apteczka").y > 8.9f);
	}

	[Fact]
	public void NinetySecondsLoseTheRound () {
		Round();
		// 89.9 s runs 4495 frames, and the next 0.1 s adds five more.
		Do("wait 89.9");
		Assert.Equal((0, "0/100 89/90 100%"), (Count("lost"), Hud));
		Do("wait 0.1");
		Assert.Equal(1, Count("lost"));
	}

	[Fact]
	public void AHundredKillsWinTheRoundAndStopTheClock () {
		Round();
		Do("click 0");
		for(int i = 0; i < 100; i++) Do("hit Enemy blue");
		Assert.Equal((1, 0, 0), (Count("won"), Count("Player"), Count("Enemy")));
		Do("wait 2.9");
		Assert.Equal("100/100 2/90 100%", Hud);
		Do("wait 0.1");
		Assert.NotNull(One("menu"));
	}

	[Fact]
	public void TheBackgroundScrollsAndLoopsOnItsTrigger () {
		Round();
		var y = At("tile").y;
		Do("wait 1");
		Assert.Equal(y - 3, At("tile").y, 0.01f);
		Do("hit tile zderz");
		Assert.Equal(y + 57.94f, At("tile").y, 0.01f);
	}
}
