// The game's start: it does the engine's part on the stand-in, from one command a line of input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Maps each level name to the action that builds it; Application.LoadLevel clears the scene
	/// and then runs that action, and the tests call this too before loading Game.
	/// </summary>
	public static void Register()
	{
		Application.levels["Menu"] = () => new GameObject("MenuController").AddComponent<MenuController>();
		Application.levels["Game"] = Game;
	}

	static void Game()
	{
		var shark = Box("SHARK", 0, 0, 1);
		shark.AddComponent<Animator>();
		shark.AddComponent<CharacterMotor>();
		shark.AddComponent<FPSInputController>();
		shark.transform.eulerAngles = new Vector3(0, 0, 90);
		var game = new GameObject("GameController").AddComponent<GameController>();
		game.gameObject.AddComponent<Score>();
		game.gameObject.AddComponent<ShowAd>();
		game.youWinText = new GameObject("YouWinText").AddComponent<Text>();
		game.pauseText = new GameObject("PauseText").AddComponent<Text>();
		game.youLoseText = new GameObject("YouLoseText").AddComponent<Text>();
		// The end and pause texts start disabled, and State and the tests count a Text as shown
		// only while it is enabled.
		game.youWinText.enabled = game.pauseText.enabled = game.youLoseText.enabled = false;
		new GameObject("ScoreLabel").AddComponent<Text>().text = "Score: 0";
		// The buttons and panel start inactive, so GameObject.Find cannot reach them until
		// something activates them; only PauseButton is live from the start.
		game.ReplayButton = Make("ReplayButton", false);
		game.MenuButton = Make("MenuButton", false);
		game.PausePanel = Make("PausePanel", false);
		game.BackButton = Make("BackButton", false);
		game.PauseButton = Make("PauseButton", true);
		// Walls at x = -3 and 3 get size (0.2, 1, 6.2) and walls at z = -3 and 3 get (6.2, 1,
		// 0.2), so the four boxes close a square whose inner faces lie at 2.9 from the middle.
		foreach (int side in new[] { -3, 3 })
		{
			Box("Wall", side, 0, 0.2f).tag = "Wall";
			Box("Wall", 0, side, 6.2f).tag = "Wall";
		}
		Swimmer<Fish>("Fish1", -1.5f, 0, 270, 0, 0);
		Swimmer<Fish>("Fish2", 1.5f, 0, 270, 0, 0);
		Swimmer<Human>("Human1", 0, -2, 0, 90, 270);
		for (int i = 4; i <= 6; i++)
		{
			// The originals stay inactive and are stored under BloodPrefabs/ plus their name;
			// Instantiate here makes each clone a new, active object.
			var blood = Make("Toon Splatt 0" + i + " PS", false);
			blood.AddComponent<DestroyEffects>().timeForDestroy = 2;
			Resources.prefabs["BloodPrefabs/" + blood.name] = blood;
		}
	}

	static GameObject Make(string name, bool active)
	{
		var made = new GameObject(name);
		made.SetActive(active);
		return made;
	}

	// A one-unit box, or a wall of the given width along x (6.2) or z (0.2).
	static GameObject Box(string name, float x, float z, float width)
	{
		var box = new GameObject(name);
		box.AddComponent<Collider>().size = new Vector3(width, 1, width == 1 ? 1 : 6.4f - width);
		box.transform.position = new Vector3(x, 0, z);
		return box;
	}

	// A fish or person, with a first child that looks level at the world yaw given.
	static void Swimmer<T>(string name, float x, float z, float pitch, float yaw, float eyesYaw) where T : Component, new()
	{
		var body = Box(name, x, z, 1);
		body.AddComponent<Rigidbody>();
		body.AddComponent<T>();
		body.transform.eulerAngles = new Vector3(pitch, yaw, 0);
		var head = new GameObject("Head");
		head.transform.parent = body.transform;
		// Set after parenting, so this is a world turn: Human1's body faces 90 but its head looks
		// along 270.
		head.transform.eulerAngles = new Vector3(0, eyesYaw, 0);
		head.AddComponent<TPSA_AI_Eyes>().sightDistance = 1;
	}

	static string State()
	{
		var state = Application.loadedLevelName + " | timeScale " + Time.timeScale + " |";
		var shark = GameObject.Find("SHARK");
		foreach (var name in new[] { "isAttackOnFish", "isAttackOnHuman", "ScoreLabel", "ReplayButton", "MenuButton", "PausePanel", "BackButton", "PauseButton", "YouWinText", "PauseText", "YouLoseText" })
		{
			var shown = GameObject.Find(name);
			// A shark flag prints by name while its Animator holds it true; a live object prints
			// its Text's text, or its name if it has no Text, unless that Text is disabled.
			if (shark && shark.GetComponent<Animator>().GetBool(name) || shown && shown.GetComponent<Text>()?.enabled != false)
				state += " " + (shown?.GetComponent<Text>()?.text ?? name);
		}
		foreach (var name in new[] { "SHARK", "Fish1", "Fish2", "Human1" })
			if (GameObject.Find(name))
			{
				var at = GameObject.Find(name).transform;
				// Adding 0 turns a rounded -0 into 0, so a value on an axis prints as 0 rather
				// than -0.
				state += $" | {name} ({Math.Round(at.position.x, 2) + 0}, {Math.Round(at.position.z, 2) + 0}) yaw {Math.Round(at.eulerAngles.y, 1) + 0}";
			}
		return state;
	}

	static void Main()
	{
		// Invariant culture makes float.Parse and the printed numbers use a dot whatever the
		// machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Register();
		Application.LoadLevel("Menu");
		// The first pass has an empty line, so the menu's state prints before any input; the loop
		// ends when input closes.
		for (string line = ""; line != null; line = Console.ReadLine())
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Takes lines such as "frames 50", "axis Horizontal 1" or "GameController Pause"; any
			// other line only prints the state again, and every line prints it once.
			if (words.Length > 1 && words[0] == "frames")
				for (int i = int.Parse(words[1]); i > 0; i--)
					Application.Frame();
			else if (words.Length > 2 && words[0] == "axis")
				Input.axes[words[1]] = float.Parse(words[2]);
			else if (words.Length > 1)
				GameObject.Find(words[0])?.SendMessage(words[1]);
			Console.WriteLine(State());
		}
	}
}
