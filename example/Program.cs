/*
 * The start: does the engine's part for the game's scripts. It registers a scene for each screen,
 * with the objects and field values that a Unity scene would hold, loads "Splash", then runs a frame
 * for each typed command and prints the screen.
 */
using System;
using Lean;
using UnityEngine;
using UnityEngine.UI;

// Engine.Open calls Scenes[name] directly, so the scenes must be registered before the first Open.
Scenes.Register();
Engine.Open("Splash");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Find returns null for an unknown name, and click or move then falls through to the usage
	// line.
	var thing = words.Length > 1 ? GameObject.Find(words[1]) : null;
	try
	{
		switch (words.Length > 0 ? words[0] : "")
		{
			case "click" when thing != null: Engine.Click(thing); break;
			// A missing coordinate throws IndexOutOfRangeException and a non-number throws
			// FormatException, both caught below; the frame at the end of the loop picks up any
			// overlap this move causes.
			case "move" when thing != null: thing.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0); break;
			case "swipe": LeanTouch.OnFingerSwipe?.Invoke(new LeanFinger { SwipeDelta = new Vector2(float.Parse(words[1]), float.Parse(words[2])) }); break;
			// Engine.Frame clears Held at its end, so the key is seen only by the frame run after
			// this command.
			case "back": Engine.Held = KeyCode.Escape; break;
			// Wait 0.1 runs four frames of 1/32 s, at 0, 1/32, 2/32 and 3/32 seconds spent, and
			// the loop's own frame follows them.
			case "wait": Engine.Run(float.Parse(words[1])); break;
			default: Console.WriteLine($"unknown: {line} (click NAME, swipe DX DY, back, move NAME X Y, wait SECONDS, quit)"); break;
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		// Reached for bad numbers or too few words; any other exception is not caught and ends the
		// loop.
		Console.WriteLine($"unknown: {line}");
	}
	// Every command, even an unknown one, advances one frame, so a queued scene load happens
	// before the state is printed.
	Engine.Frame();
	Console.WriteLine($"[{Engine.Scene}] passCounter {Globals.passCounter}, LevelPassed {Globals.LevelPassed}, LevelFailed {Globals.LevelFailed}");
	foreach (var g in Engine.Objects)
		Console.WriteLine($"  {g.name} {g.GetComponent<SpriteRenderer>()?.color} scale {g.transform.localScale} at {g.transform.position}{(g.activeSelf ? "" : " hidden")}");
}

/// <summary>The game's scenes, as the start and the tests load them.</summary>
public static class Scenes
{
	/// <summary>
	/// Each entry is assigned by key, so calling Register again, as each test does, replaces the
	/// scenes instead of throwing.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Splash"] = () => new GameObject("Splash").AddComponent<LoadMainGame>();
		Engine.Scenes["LevelSelect"] = LevelSelect;
		Engine.Scenes["L1"] = () =>
		{
			// passCountRequired is 2 here, the number of TouchSquares in this scene.
			Level(2);
			Grow(Square("T1", -2, 0).AddComponent<TouchSquare>());
			Grow(Square("T2", 0, 0).AddComponent<TouchSquare>());
			Grow(Square("D1", 2, 0).AddComponent<DontTouchSquare>());
			Square("Box", 0, 2).AddComponent<ShrinkWin>();
			var hint = new GameObject("Hint").AddComponent<HintPanel>();
			hint.HintButton = new GameObject("HintButton");
			hint.HintText = new GameObject("HintText");
			// The hint text starts hidden and the reward button disabled, and Engine.Click ignores
			// a button while interactable is false.
			hint.HintText.SetActive(false);
			hint.RewardButton = new GameObject("RewardButton").AddComponent<Button>();
			hint.RewardButton.interactable = false;
			hint.RewardButton.onClick = hint.ShowRewardedAd;
		};
		Engine.Scenes["L2"] = () =>
		{
			Level(3);
			for (int i = 1; i <= 3; i++)
			{
				var square = Square("O" + i, i * 2 - 4, 0);
				square.AddComponent<Order>().OrderNumber = i;
				square.AddComponent<GrowSpecial>();
			}
		};
		Engine.Scenes["L3"] = () =>
		{
			Level(2);
			Square("S1", -1, 0).AddComponent<CheckSwipe>();
			var left = Square("S2", 1, 0).AddComponent<CheckSwipe>();
			left.Order = 2;
			left.Direction = "Left";
		};
		Engine.Scenes["L4"] = () =>
		{
			Level(2);
			// The squares sit at least 2 apart on x or y, and unit boxes overlap only when their
			// centres are under 1 apart on both axes, so nothing touches on load.
			Square("Target", -2, 0).AddComponent<CheckHit>();
			Square("Target2", -2, -2).AddComponent<CheckHit>();
			Square("Block", 0, -2).tag = "Goal";
			Square("Block2", -4, -2).tag = "Goal";
			Square("Crumb", 2, 0).AddComponent<RemoveMe>();
			Square("Ball", 0, 2).AddComponent<CheckCollision>();
			Square("Pit", 2, 2).tag = "Fail";
			// Fly1 starts on the left with Left set, and Fly2 on the right with Right set; the
			// Rigidbody2D lets Engine.Frame move each by its velocity.
			foreach (var (name, x, right) in new[] { ("Fly1", -4f, false), ("Fly2", 4f, true) })
			{
				var fly = Square(name, x, 4);
				fly.AddComponent<Rigidbody2D>();
				var move = fly.AddComponent<MoveBall>();
				move.Right = right;
				move.Left = !right;
				move.Up = true;
			}
		};
	}

	static void LevelSelect()
	{
		new GameObject("Resets").AddComponent<LevelSelectResets>();
		GameObject before = null;
		for (int i = 1; i <= 4; i++)
		{
			// Buttons L1 to L4 sit at x -3, -1, 1 and 3.
			var button = Square("L" + i, i * 2 - 5, 0);
			if (i == 1) button.AddComponent<GrowtoSize>();
			var single = button.AddComponent<LevelButtonSingle>();
			// Each button is tied to the one before it, and L1, which has none, is tied to itself.
			single.reliesOnLevelPassed = before ?? button;
			single.targetScale = new Vector3(1, 1, 1);
			before = button;
		}
		var social = new GameObject("Social").AddComponent<SocialPlug>();
		new GameObject("Share").AddComponent<Button>().onClick = social.ShareButton;
		new GameObject("Tweet").AddComponent<Button>().onClick = social.Sharetweet;
		new GameObject("Rate").AddComponent<Button>().onClick = social.RateButton;
	}

	static void Level(int passCountRequired)
	{
		var manager = new GameObject("Manager");
		manager.AddComponent<AudioSource>();
		var level = manager.AddComponent<StandardLevelManager>();
		level.passCountRequired = passCountRequired;
		level.chosenSound = new[] { new AudioClip { name = "win" }, new AudioClip { name = "lose" } };
	}

	/// <summary>A square of scale 1 with the parts its scripts use.</summary>
	static GameObject Square(string name, float x, float y)
	{
		// The constructor puts the square in Engine.Objects, and the Collider2D makes Engine.Frame
		// test it for overlaps.
		var square = new GameObject(name);
		square.transform.position = new Vector3(x, y, 0);
		square.AddComponent<SpriteRenderer>();
		square.AddComponent<AudioSource>().clip = new AudioClip { name = "tap" };
		square.AddComponent<Collider2D>();
		return square;
	}

	static void Grow(Component square) => square.gameObject.AddComponent<GrowtoSize>();
}
