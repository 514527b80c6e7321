/*
 * Feeds command scripts to Program.Main through a redirected console and checks the scene lines it
 * prints, the show output and the static flags the scripts leave set. Kettle, Story and Sit each
 * extend the one before, so later tests replay the earlier steps first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	// to state 3 (the held kettle), 15, the seat
	const string Kettle = @"Space
click
wait 20
turn 30 0
click
turn 30 0
click
";
	const string Story = Kettle + @"turn 30 0
click
turn 30 0
click
turn 30 0
click
turn -90 0
click
turn 120 0
click
turn -30 0
click
turn 60 0
click
turn 30 0
click
wait 20
click
turn 30 0
click
turn -90 0
click
click
";
	const string Sit = Story + @"turn 120 0
click
wait 60
";

	static string Play(string input)
	{
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		// Without this, a run that ended in Quit would make Main return before reading a line.
		Application.quit = false;
		Program.Main();
		return output.ToString();
	}

	[Fact]
	public void TitleScreen()
	{
		Cursor.visible = true;
		// A lone TitleScene line means the loop stopped after Escape's frame, before click was
		// read.
		Assert.Equal("TitleScene\n", Play("Escape\nclick"));
		Assert.False(Cursor.visible);
		Assert.StartsWith("MainScene", Play("click"));
	}

	// clicks on another object, or during a tween, do nothing
	[Fact]
	public void LookingAtThings()
	{
		string output = Play("Space\nturn 30 0\nclick\nturn -30 0\nclick\nturn 30 0\nclick");
		Assert.Contains("NoodlepackLid\nMainScene state 0 glow 0.1 tweens 0\nBag\nMainScene state 0 glow 0.5", output);
		Assert.EndsWith("state 1 glow 0 tweens 1\n", output);
	}

	[Fact]
	public void MakingThePotNoodle()
	{
		string output = Play(Story + "show");
		Assert.Contains("state 15 glow 0.5 tweens 0\n", output);
		Assert.Contains("(25.85, 10.22, 2.49)", output);
	}

	[Fact]
	public void SittingDownToEat()
	{
		string output = Play(Sit + "turn 10 10\nwalk 1 1\nshow");
		Assert.Contains("(0.50, -0.40, -1.00) (30.00, 180.00, 0.00)", output);
		// Drawer is story index 8: angle 240 degrees gives (1.5 sin, 0, 1.5 cos) = (-1.30, 0,
		// -0.75), its Load position.
		Assert.Contains("Drawer (-1.30, 0.00, -0.75)", output);
		Assert.Contains("legs (0.00, 0.00, 0.50)", output);
		Assert.True(SelectionScript.viewdone && MouseLook.done && FPSInputController.done);
	}

	[Fact]
	public void BackToTheTitle()
	{
		Assert.Contains("TitleScene\nMainScene state 0", Play(Sit + "Escape\nSpace\n\n"));
		Assert.False(SelectionScript.viewdone || MouseLook.done || FPSInputController.done);
	}

	// the ray passes layer 9 and stops at hitdistance
	[Fact]
	public void LookingAroundAndWalking()
	{
		string output = Play(Kettle + "turn -60 0\nwalk 0 -1\nturn 90 -10\nwalk 1 2\nshow");
		Assert.Contains("Bag\nMainScene state 3 glow 0.1 tweens 0\nMainScene state 3 glow 0 ", output);
		// Yaw is 60 after Kettle's turns, -60 brings it to 0 and walk 0 -1 moves z to -1; at yaw
		// 90, walk 1 2 adds (2, 0, -1).
		Assert.Contains("(2.00, 0.00, -2.00) (10.00, 90.00, 0.00)", output);
	}
}
