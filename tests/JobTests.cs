using System;
using System.IO;
using Lean;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the game's scripts, on the scenes that the start registers, with frames run by the
/// engine stand-in. Globals, PlayerPrefs and the scene are shared, so each test opens its scene.
/// </summary>
public class JobTests
{
	readonly StringWriter said = new StringWriter();

	public JobTests()
	{
		Scenes.Register();
		Console.SetOut(said);
	}

	static GameObject Find(string name) => GameObject.Find(name);

	static Color ColorOf(string name) => Find(name).GetComponent<SpriteRenderer>().color;

	static float ScaleOf(string name) => Find(name).transform.localScale.x;

	/// <summary>
	/// With seconds at 0, Run does no frames, so only Start has been called when Open returns.
	/// </summary>
	static void Open(string scene, float seconds = 0)
	{
		Engine.Open(scene);
		Engine.Run(seconds);
	}

	static void Click(string name)
	{
		Engine.Click(Find(name));
		Engine.Frame();
	}

	static void Swipe(float x, float y)
	{
		LeanTouch.OnFingerSwipe?.Invoke(new LeanFinger { SwipeDelta = new Vector2(x, y) });
		Engine.Frame();
	}

	static void Move(string name, float x, float y)
	{
		Find(name).transform.position = new Vector3(x, y, 0);
		Engine.Frame();
	}

	[Fact]
	public void Splash_LoadsLevelSelectAfter1_4Seconds()
	{
		// 1.3 s is 42 frames, or 1.3125 s, and the extra 0.2 s is 7 more, or 1.53125 s, so the
		// load is expected inside that window.
		Open("Splash", 1.3f);
		Assert.Equal("Splash", Engine.Scene);
		Engine.Run(0.2f);
		Assert.Equal("LevelSelect", Engine.Scene);
	}

	[Fact]
	public void LevelSelect_ResetsTheLevelState()
	{
		(Globals.passCounter, Globals.LevelPassed, Globals.LevelFailed) = (5, true, true);
		// No frame is run, so the reset is expected from what Open itself triggers.
		Open("LevelSelect");
		Assert.Equal((0, false, false), (Globals.passCounter, Globals.LevelPassed, Globals.LevelFailed));
	}

	[Fact]
	public void LevelMap_ShowsTheButtonsWhoseLevelBeforeIsPassed_AndAClickLoadsTheLevel()
	{
		PlayerPrefs.SetInt("L1Passed", 1);
		PlayerPrefs.SetInt("L2Passed", 0);
		Open("LevelSelect");
		Assert.Equal(0, ScaleOf("L2"));
		Engine.Run(1);
		Assert.Equal((Color.green, Color.white), (ColorOf("L1"), ColorOf("L2")));
		Assert.True(ScaleOf("L1") > 0.8f && ScaleOf("L2") > 0.8f);
		Assert.Equal(0, ScaleOf("L3"));
		Assert.Contains("sound: L2 plays", said.ToString());
		// Engine.Click skips OnMouseDown for a zero localScale, and L3, still at scale 0, must not
		// load its level.
		Click("L3");
		Assert.Equal("LevelSelect", Engine.Scene);
		Click("L2");
		Assert.Equal("L2", Engine.Scene);
	}

	[Fact]
	public void Level_Passed_SavesItAndUnlocksTheNextButton()
	{
		PlayerPrefs.SetInt("L1Passed", 0);
		Open("L1", 1);
		// Two TouchSquare clicks reach the passCountRequired of 2 set by Level.
		Click("T1");
		Click("T2");
		Assert.True(Globals.LevelPassed);
		Engine.Run(0.5f);
		Assert.Contains("sound: Manager plays win", said.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("L1Passed"));
		Engine.Run(1.4f);
		Assert.Equal("LevelSelect", Engine.Scene);
		Engine.Run(1);
		Assert.True(ScaleOf("L2") > 0.8f);
	}

	[Fact]
	public void Level_Failed_PlaysTheLoseSoundAfter1SecondAndLeaves2SecondsLater()
	{
		Open("L1", 1);
		Click("D1");
		// Counting the click's frame, 30 frames or 0.9375 s pass without lose, and 7 more reach
		// 1.15625 s; 58 more reach 2.96875 s still in L1, and 7 more reach 3.1875 s in
		// LevelSelect.
		Engine.Run(0.9f);
		Assert.DoesNotContain("lose", said.ToString());
		Engine.Run(0.2f);
		Assert.Contains("sound: Manager plays lose", said.ToString());
		Engine.Run(1.8f);
		Assert.Equal("L1", Engine.Scene);
		Engine.Run(0.2f);
		Assert.Equal("LevelSelect", Engine.Scene);
	}

	[Fact]
	public void BackKey_LoadsLevelSelectAtOnce()
	{
		Open("L3");
		// Held lasts one frame, and the scene load queued in that frame runs at its end.
		Engine.Held = KeyCode.Escape;
		Engine.Frame();
		Assert.Equal("LevelSelect", Engine.Scene);
	}

	[Theory]
	[InlineData("back")]
	[InlineData("fail")]
	[InlineData("pass")]
	public void EveryThirdPassFailOrBack_LoadsAnInterstitial(string ending)
	{
		// AdCounter starts at 1 and then 2; across both rounds, exactly one interstitial load and
		// a final counter of 0 are expected.
		foreach (var count in new[] { 1, 2 })
		{
			Globals.AdCounter = count;
			Open("L4");
			Engine.Held = ending == "back" ? KeyCode.Escape : null;
			Globals.LevelFailed = ending == "fail";
			Globals.LevelPassed = ending == "pass";
			Engine.Run(2);
		}
		Assert.Equal(1, said.ToString().Split("ad: interstitial loaded").Length - 1);
		Assert.Equal(0, Globals.AdCounter);
	}

	[Fact]
	public void TouchSquare_FirstClickCounts_NoneAfterAFailure()
	{
		Open("L1", 1);
		Click("T1");
		Click("T1");
		Assert.Equal((Color.green, 1), (ColorOf("T1"), Globals.passCounter));
		Assert.Contains("sound: T1 plays tap", said.ToString());
		Click("D1");
		Click("T2");
		Assert.Equal((Color.white, 1), (ColorOf("T2"), Globals.passCounter));
	}

	[Fact]
	public void DontTouchSquare_FailsTheLevel()
	{
		Open("L1", 1);
		Click("D1");
		Assert.True(Globals.LevelFailed);
		Assert.Contains("sound: D1 plays tap", said.ToString());
	}

	[Fact]
	public void Order_InTurnCounts_ALaterNumberTooEarlyFails()
	{
		Open("L2", 1);
		Click("O1");
		Assert.Equal((Color.green, 1), (ColorOf("O1"), Globals.passCounter));
		Click("O3");
		Assert.Equal(Color.red, ColorOf("O3"));
		Assert.True(Globals.LevelFailed);
	}

	[Fact]
	public void Swipe_InTheSquaresDirectionsPassesTheLevel()
	{
		Open("L3");
		// A mostly upward swipe turns only S1 green; the mostly leftward one then turns S2 green,
		// and the extra frame lets the pass register.
		Swipe(0.5f, 4);
		Assert.Equal((Color.green, Color.white, 1), (ColorOf("S1"), ColorOf("S2"), Globals.passCounter));
		Swipe(-4, 1);
		Engine.Frame();
		Assert.Equal(Color.green, ColorOf("S2"));
		Assert.True(Globals.LevelPassed);
	}

	[Fact]
	public void Swipe_WrongDirectionFails_AClickPasses()
	{
		Open("L3");
		Click("S1");
		Assert.Equal(1, Globals.passCounter);
		Swipe(0, -3);
		Assert.Equal(Color.red, ColorOf("S2"));
		Assert.True(Globals.LevelFailed);
	}

	[Fact]
	public void CheckHit_CountsWhileCovered_AndAFailBlockFails()
	{
		Open("L4");
		// At (-2, 0.5) Block's box overlaps Target's at (-2, 0), since they are 0.5 apart on y and
		// 0.5 times 2 is under 1 plus 1, so OnTriggerEnter2D fires; moving it back fires
		// OnTriggerExit2D.
		Move("Block", -2, 0.5f);
		Assert.Equal((Color.green, 1), (ColorOf("Target"), Globals.passCounter));
		Assert.Contains("sound: Target plays tap", said.ToString());
		Move("Block", 0, -2);
		Assert.Equal((Color.white, 0), (ColorOf("Target"), Globals.passCounter));
		Move("Block", -2, 0.5f);
		Move("Block2", -2, -2.5f);
		Engine.Frame();
		Assert.True(Globals.LevelPassed);
		Open("L4");
		Move("Pit", -2, 0);
		Assert.True(Globals.LevelFailed);
	}

	[Fact]
	public void CheckCollision_GoalPasses_FailFails()
	{
		Open("L4");
		// Ball at (0, -1.5) overlaps the Goal-tagged Block at (0, -2); at (2, 2) it sits on the
		// Fail-tagged Pit.
		Move("Ball", 0, -1.5f);
		Assert.True(Globals.LevelPassed);
		Assert.Contains("sound: Ball plays tap", said.ToString());
		Open("L4");
		Move("Ball", 2, 2);
		Assert.True(Globals.LevelFailed);
	}

	[Fact]
	public void RemoveMe_ShrinksAndGoesWhenTheGoalReachesIt()
	{
		Open("L4");
		// Block moved to (2, 0) lands on Crumb; with Move's frame, 0.3 s makes 11 frames and 0.1 s
		// brings it to 15, by which point Engine has removed the destroyed object, so Find gives
		// null.
		Move("Block", 2, 0);
		Engine.Run(0.3f);
		Assert.True(ScaleOf("Crumb") < 0.5f);
		Engine.Run(0.1f);
		Assert.Null(Find("Crumb"));
	}

	[Fact]
	public void MoveBall_FliesOffOnceTheLevelPasses()
	{
		Open("L4", 1);
		Assert.Equal(new Vector3(4, 4, 0), Find("Fly2").transform.position);
		Move("Ball", 0, -1.5f);
		Engine.Frame();
		Assert.Equal(new Vector2(-3, 3), Find("Fly1").GetComponent<Rigidbody2D>().velocity);
		Engine.Run(1);
		// Engine.Frame adds velocity times 1/32 to the position each frame, so x above 6 means
		// Fly2 moved more than 2 units in the 32 frames of that second.
		Assert.True(Find("Fly2").transform.position.x > 6);
	}

	[Fact]
	public void GrowtoSize_PopsIn_AndShrinksOnFailure()
	{
		Open("L1");
		Assert.Equal(0, ScaleOf("T1"));
		Engine.Run(3);
		Assert.True(ScaleOf("T1") > 0.99f);
		Click("D1");
		Engine.Run(2.5f);
		Assert.True(ScaleOf("T1") < 0.01f);
	}

	[Fact]
	public void GrowSpecial_StopsGrowing2SecondsAfterStart()
	{
		Open("L2", 2.1f);
		float grown = ScaleOf("O1");
		Engine.Run(1);
		Assert.Equal(grown, ScaleOf("O1"));
		Assert.True(grown > 0.9f && grown < 1);
	}

	[Fact]
	public void ShrinkWin_TurnsGreenOnAPass_RedOnAFailure()
	{
		Open("L1", 1);
		Click("T1");
		Click("T2");
		Engine.Frame();
		Assert.Equal(Color.green, ColorOf("Box"));
		Assert.True(ScaleOf("Box") < 1);
		Open("L1", 1);
		Click("D1");
		Assert.Equal(Color.red, ColorOf("Box"));
	}

	[Fact]
	public void HintPanel_RewardedAdShowsTheHint()
	{
		Open("L1");
		Assert.False(Find("RewardButton").GetComponent<UnityEngine.UI.Button>().interactable);
		Engine.Frame();
		Click("RewardButton");
		Assert.Contains("ad: rewardedVideo shown", said.ToString());
		Assert.True(Find("HintText").activeSelf);
		Assert.False(Find("HintButton").activeSelf);
	}

	[Fact]
	public void SocialPlug_SharesOnceAtATime_TweetsAndRates()
	{
		Open("LevelSelect");
		// Engine.Click and then Click press Share twice before any frame runs, and only one
		// startActivity is expected.
		Engine.Click(Find("Share"));
		Click("Share");
		Click("Tweet");
		Click("Rate");
		string text = said.ToString();
		Assert.Equal(1, text.Split("currentActivity.startActivity(android.content.Intent)").Length - 1);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, You should try '", text);
		Assert.Contains("open URL: http://twitter.com/intent/tweet?text=Come+check+out+%27", text);
		Assert.Contains("open URL: market://details?id=", text);
	}
}
