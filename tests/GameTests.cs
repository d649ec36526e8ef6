using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {

	// Runs the game on the steps and returns the lines it prints.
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
	public void NewGameLoadsLevel1 () {
		string[] lines = Run("click 1 1\nclick 500 250\n1\n");
		Assert.StartsWith("Menu |", lines[0]);
		Assert.Equal("New game", lines[1]);
		Assert.StartsWith("Level1 cursor hidden |", lines[3]);
	}
}
