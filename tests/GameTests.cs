/*
 * Drives the example's Game level through the engine's stub classes and checks its rules: pausing,
 * ads, winning and losing, level changes, steering the shark, swimmers turning at walls and the
 * shark eating. Each test starts from a freshly loaded Game level after one frame, presses buttons
 * by sending messages to named objects, steers by writing input axes and runs frames. It then
 * checks the time scale, which objects are shown and what reached the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one class, so that the tests run one at a time.
public class GameTests
{
	readonly StringWriter output = new();

	public GameTests()
	{
		// The ad and analytics stubs print to the console, so the tests read what they did from
		// this writer.
		Console.SetOut(output);
		Time.timeScale = 1;
		Advertisement.ready = true;
		Program.Register();
		Application.LoadLevel("Game");
		// One frame so every component has had Awake and Start, which this engine runs only inside
		// a frame.
		Frames(1);
	}

	static void Frames(int count)
	{
		for (; count > 0; count--)
			Application.Frame();
	}

	static void Steer(string axis, float value, int frames)
	{
		Input.axes[axis] = value;
		Frames(frames);
		// Back to 0 so the frames that follow do not keep steering.
		Input.axes[axis] = 0;
	}

	static void Press(string name, string method) => GameObject.Find(name).SendMessage(method);

	/// <summary>
	/// Shown means live with an enabled Text, or live with no Text at all, the same rule
	/// Program.State uses.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name) && GameObject.Find(name).GetComponent<Text>()?.enabled != false;

	static Transform Body(string name) => GameObject.Find(name).transform;

	[Fact]
	public void PauseStopsTimeThenResumes()
	{
		Press("GameController", "Pause");
		Assert.True(Time.timeScale == 0 && Shown("PausePanel") && !Shown("PauseButton"));
		Assert.Contains("Ad shown: video", output.ToString());
		Press("GameController", "Pause");
		Assert.True(Time.timeScale == 1 && !Shown("PausePanel") && Shown("PauseButton"));
	}

	[Fact]
	public void RewardedVideoPausesOnlyWhenItStarts()
	{
		Advertisement.ready = false;
		Press("GameController", "ShowRVideo");
		Assert.Equal(1, Time.timeScale);
		Advertisement.ready = true;
		Press("GameController", "ShowRVideo");
		Assert.Contains("Ad shown: rewardedVideo", output.ToString());
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("Finish", "YouWinText", false)]
	[InlineData("Lose", "YouLoseText", true)]
	public void FinishAndLoseStopTimeWithTheirText(string method, string text, bool panelAndAd)
	{
		Press("GameController", method);
		Assert.True(Time.timeScale == 0 && Shown(text) && Shown("ReplayButton") && Shown("MenuButton"));
		Assert.Equal(panelAndAd, Shown("PausePanel"));
		Assert.Equal(panelAndAd, output.ToString().Contains("Ad shown: video"));
	}

	[Theory]
	[InlineData("Menu", "Menu")]
	[InlineData("Replay", "Game")]
	public void MenuAndReplayLoadTheirLevelWithTimeRunning(string method, string level)
	{
		Press("GameController", "Pause");
		Press("GameController", method);
		Assert.True(Application.loadedLevelName == level && Time.timeScale == 1);
		// After Menu the Game's objects are gone, so Shown gives false there.
		Assert.Equal(level == "Game", Shown("PauseButton") && !Shown("PausePanel"));
	}

	[Fact]
	public void MenuOpensTheStoreAndStartsTheGame()
	{
		Application.LoadLevel("Menu");
		Press("MenuController", "MoreGames");
		Assert.Contains("AppMetrica event: More Games clicked\nOpenURL " + MenuController.AccountURI, output.ToString());
		Press("MenuController", "Game");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void AxesTurnAndMoveTheShark()
	{
		Steer("Horizontal", 1, 6);
		Steer("Vertical", 0.25f, 2);
		Assert.Equal(90, Body("SHARK").eulerAngles.y, 2);
		Assert.Equal(-0.5f, Body("SHARK").position.x, 3);
		Assert.Equal(0, Body("SHARK").position.z, 3);
	}

	[Fact]
	public void FishAndPersonTurnBackAtAWall()
	{
		float yaw = Body("Fish1").eulerAngles.y;
		Frames(100);
		float x = Body("Human1").position.x, z = Math.Abs(Body("Fish1").position.z);
		Frames(10);
		Assert.True(Body("Fish1").eulerAngles.y == (yaw + 180) % 360 && Body("Human1").eulerAngles.y == 270);
		// x is taken at frame 100, past -1.5 toward the wall at -3; ten frames later Human1 is at
		// a larger x again and Fish1 is nearer the middle.
		Assert.True(x < -1.5f && Body("Human1").position.x > x && z > 1.5f && Math.Abs(Body("Fish1").position.z) < z);
	}

	[Theory]
	[InlineData("Fish1", 6, 2, "isAttackOnFish")]
	[InlineData("Human1", 0, 3, "isAttackOnHuman")]
	public void SharkSteeredIntoFishOrPersonEatsIt(string eaten, int turnFrames, int moveFrames, string flag)
	{
		var shark = GameObject.Find("SHARK").GetComponent<Animator>();
		Steer("Horizontal", 1, turnFrames);
		Steer("Vertical", 0.5f, moveFrames);
		Frames(2);
		// Substring(7) drops "Score: " to leave the number.
		Assert.InRange(int.Parse(GameObject.Find("ScoreLabel").GetComponent<Text>().text.Substring(7)), 35, 109);
		Assert.True(shark.GetBool(flag) && Shown(eaten));
		Frames(26);
		Assert.False(shark.GetBool(flag) || Shown(eaten));
		Assert.Equal(1, Splatters());
		Frames(75);
		Assert.Equal(0, Splatters());
	}

	/// <summary>
	/// Counts live clones, which Instantiate names with a (Clone) suffix.
	/// </summary>
	static int Splatters() => new[] { 4, 5, 6 }.Count(i => Shown("Toon Splatt 0" + i + " PS(Clone)"));
}
