/*
 * Runs the whole program on scripted input and checks the lines it prints and the objects it
 * leaves in the scene. Run resets the static quit and cursor flags, which would otherwise carry
 * over from an earlier test. It then redirects the console and splits what Main wrote at each
 * newline. Because the scene is a static list that Main leaves behind, tests can still call
 * GameObject.Find after Run returns. Anything else written to the console, including the stub's
 * Debug.Log, lands among the step lines, so indices don't always match step numbers.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {

	static string[] Run (string steps) {
		Application.quit = false;
		Screen.showCursor = true;
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(steps));
		Console.SetOut(output);
		Program.Main();
		return output.ToString().Split('\n');
	}

	[Fact]
	public void MenuStartsAndQuits () {
		string[] lines = Run("click 1 1\nclick 500 250\n1\n");
		Assert.StartsWith("Menu |", lines[0]);
		Assert.StartsWith("Level1 cursor hidden", lines[3]);
		lines = Run("click 500 350\nclick 500 250\n");
		Assert.Equal("want to quit?", lines[0]);
		Assert.Equal(3, lines.Length);
	}

	[Fact]
	public void PlayerWalksAlongTheCamera () {
		string[] lines = Run("click 500 250\n50 w\n50 wd\n1\n");
		Assert.Contains("(0.0, 0.0, 5.0) animating", lines[2]);
		Assert.Contains("(1.4, 0.0, 6.4) animating", lines[3]);
		Assert.Contains("SightHitBox (1.4, 0.0, 6.4) |", lines[4]);
		Assert.Equal(2, GameObject.Find("SightHitBox").GetComponent<Animator>().speed);
	}

	[Fact]
	public void EnemyDropsAndChasesWhileInSight () {
		string[] lines = Run("click 500 250\n50\n800 s\n50\n");
		Assert.Contains("Enemy (0.0, -0.0, 16.0)", lines[2]);
		Assert.Contains("Enemy (0.0, -0.0, -41.6)", lines[3]);
		Assert.Contains("Enemy (0.0, -0.0, -41.6)", lines[4]);
	}

	[Fact]
	public void LightTurnsEnemyFluffyForThreeSeconds () {
		string[] lines = Run("click 500 250\n210\n50\n100\n");
		Assert.Contains("Fluffy (0.0, -0.0, 4.8)", lines[2]);
		Assert.Contains("Fluffy (0.0, -0.0, 5.8)", lines[3]);
		Assert.Contains("MonsterCube", lines[4]);
	}

	[Fact]
	public void MonsterRestartsLevelButFluffyDoesNot () {
		string[] lines = Run("click 500 250\n205\n55 w\n150\n");
		Assert.Contains("SightHitBox (0.0, 0.0, 5.5)", lines[3]);
		Assert.Contains("0:0 | Camera (0.0, 0.0, 0.0) | SightHitBox (0.0, 0.0, 0.0)", lines[4]);
	}

	[Fact]
	public void LightShowsTheBridge () {
		Assert.Contains("Bridge (6.0, 0.0, 0.0) shown", Run("click 500 250\n20 d\n")[2]);
		Assert.False(GameObject.Find("Bridge").GetComponent<BoxCollider>().enabled);
		Assert.Contains("Bridge (6.0, 0.0, 0.0) |", Run("click 500 250\n20 d\n20 a\n")[3]);
		Assert.True(GameObject.Find("Bridge").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void MonsterPullsTheBox () {
		Assert.Contains("Box (0.0, 0.0, 13.0)", Run("click 500 250\n50\n")[2]);
	}

	[Fact]
	public void GoalsLoadTheNextLevels () {
		string[] lines = Run("click 500 250\n320 w\n320 w\n320 w\n");
		Assert.Equal("Easter egg is active!", lines[3]);
		Assert.EndsWith("Egg (0.0, 0.0, 0.0) animating", lines[4]);
		Assert.StartsWith("Level1", lines[5]);
	}

	[Fact]
	public void ClockCountsAndGoalAnimatesAfterFive () {
		// Once the click has loaded Level1, Load has reset the clock to 0. From there, 155 frames
		// give 3.1 s (Time 0:3), 90 more give 4.9 s, and 20 more give 5.3 s, past the goal's time
		// of 5. A further 2750 frames give 60.3 s (Time 1:0).
		string[] lines = Run("click 500 250\n155\n90\n20\n2750\n");
		Assert.Contains("Time : 0:3", lines[2]);
		Assert.EndsWith("(0.0, 0.0, 40.0)", lines[3]);
		Assert.EndsWith("(0.0, 0.0, 40.0) animating", lines[4]);
		Assert.Contains("Time : 1:0", lines[5]);
	}
}
