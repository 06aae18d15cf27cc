using System;
using UnityEngine;
using Xunit;

// On level 1 of world 1: traps, switch plates, the monster, the 2D map.
public class HazardTests : GameTest
{
	// Level 1 from WaitScene, the help skipped, the camera's glide over.
	static void Play()
	{
		Enter(1, 0);
		Run("key F12", "wait 6");
	}


	// Steps toward a trap until it strikes; returns the time it did.
	static float Hit(string dir, Func<bool> struck)
	{
		Run("hold " + dir + "Style 0.1");
		for (int i = 0; i < 50 && !struck(); i++) Run("wait 1f");
		Assert.True(struck());
		return Time.time;
	}

	static void Until(float t) { while (Time.time < t) Run("wait 1f"); }

	static Vector3 Mage { get { return GameObject.FindGameObjectWithTag("Person").transform.position; } }

	// The mage's cell as "row,column".
	static string At() { return Mathf.RoundToInt(Mage.z / 10) + "," + Mathf.RoundToInt(Mage.x / 10); }

	// The texture on the mage's robe: lightRoles6 iced, lightRoles0 lit, lightRoles3 plain.
	static string Look { get { return GameObject.FindGameObjectWithTag("Person_sub").renderer.materials[1].mainTexture?.name; } }

	static bool Stunned { get { return GameObject.FindGameObjectWithTag("Yun").renderer.enabled; } }

	static bool Dark { get { return Camera.main.cullingMask == 1 << LayerMask.NameToLayer("Role"); } }

	static bool On(string trap) { return GameObject.FindGameObjectWithTag(trap) != null; }

	// The 2D map as the player sees it: show prints a line while its camera is on.
	static bool MapOn { get { return Run("show").Contains("2D map on"); } }

	[Fact]
	public void TrapsSlowReverseStunAndDarkenUntilTheirTimeIsUp()
	{
		Play();
		Walk("left", 1); Walk("front", 2); Walk("right", 2);
		// Ice at (5,3): thrown back, a cell takes a second for 15 s.
		float t = Hit("front", () => Look == "InputManager/lightRoles6");
		Run("wait 0.5", "hold rightStyle 0.1", "wait 0.6");
		Assert.InRange(Mage.x, 31, 39);
		Until(t + 14.9f);
		Assert.Equal("InputManager/lightRoles6", Look);
		Until(t + 15.1f);
		Walk("right", 2);
		Assert.Equal("4,6", At());

		// Light at (5,6): left walks right for 8 s.
		t = Hit("front", () => Look == "InputManager/lightRoles0");
		Run("wait 0.5");
		Walk("left", 1);
		Assert.Equal("4,7", At());
		Until(t + 7.9f);
		Assert.Equal("InputManager/lightRoles0", Look);
		Until(t + 8.1f);
		Walk("left", 1);
		Assert.Equal("4,6", At());

		// Fire at (5,9): stunned for 3 s.
		Walk("right", 3);
		t = Hit("front", () => Stunned);
		Walk("right", 1);
		Assert.Equal("4,9", At());
		Until(t + 2.9f);
		Assert.True(Stunned);
		Until(t + 3.1f);
		Assert.False(Stunned);
		Walk("right", 3);
		Assert.Equal("4,12", At());

		// Dark at (5,12): the camera sees only the mage's layer for 5 s.
		t = Hit("front", () => Dark);
		Until(t + 4.9f);
		Assert.True(Dark);
		Until(t + 5.1f);
		Assert.Equal(-1, Camera.main.cullingMask);
		Assert.Equal("4,12", At());
		NoErrors();
	}

	// Unsaved, kangxingBili reads as 1; each resistance upgrade takes 0.1 off.
	[Fact]
	public void TrapTimesScaleWithKangxingBili()
	{
		GameData.SetFloat(GameKey.kangxingBili.ToString(), 0.5f);
		Play();
		Walk("left", 1); Walk("front", 2); Walk("right", 8);
		float t = Hit("front", () => Stunned);
		Until(t + 1.4f);
		Assert.True(Stunned);
		Until(t + 1.6f);
		Assert.False(Stunned);
		Walk("right", 3);
		t = Hit("front", () => Dark);
		Until(t + 2.4f);
		Assert.True(Dark);
		Until(t + 2.6f);
		Assert.False(Dark);
		Assert.NotNull(Drawn("cameraStyle"));
	}

	[Fact]
	public void ABoxOnAPlateTurnsItsTrapOffAndTheWayIsOpen()
	{
		Play();
		Assert.True(On("IceTrap"));
		Walk("right", 3);
		Assert.False(On("IceTrap"));
		// Through the ice trap's gap, unharmed.
		Walk("front", 2); Walk("left", 2); Walk("front", 2);
		Assert.Equal("6,3", At());
		Assert.NotEqual("InputManager/lightRoles6", Look);
		NoErrors();
	}

	[Fact]
	public void PlatesTurnTrapsOffWhileTheMageStandsOnThemAndOnAgainAfter()
	{
		Play();
		Walk("left", 1); Walk("front", 2); Walk("right", 5);
		Walk("back", 1);
		Assert.Equal("3,6", At());
		Assert.False(On("LightTrap"));
		Walk("front", 1);
		Assert.True(On("LightTrap"));
		Hit("front", () => Look == "InputManager/lightRoles0");
		Assert.Equal("4,6", At());
	}

	[Fact]
	public void AMonsterChasesTheMageAndItsTouchEndsTheLevel()
	{
		UnityEngine.Random.seed = 1;
		Play();
		Walk("right", 3); Walk("front", 2); Walk("left", 2); Walk("front", 3); Walk("right", 3); Walk("front", 5);
		Assert.Equal("12,6", At());
		// The monster leaves its pen, lines up on row 12 and walks into the mage.
		for (int i = 0; i < 60 && Config.currentMode != GameMode.GameOver; i++) Run("wait 1");
		Assert.Equal(GameMode.GameOver, Config.currentMode);
		Transform m = GameObject.FindGameObjectWithTag("Monster").transform;
		Assert.Equal(120, Mathf.RoundToInt(m.position.z));
		Assert.Equal(90, Mathf.RoundToInt(m.rotation.eulerAngles.y));
		Assert.True(Logged("sound once Sounds/monsterAttack"));

		Run("click itemStyle", "wait 2f");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Run("click backbtn", "wait 2f");
		Assert.NotNull(Drawn("replayStyle"));
		// Replay: the level afresh, the trap the box had turned off back on.
		Run("click replayStyle", "wait 7");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal("2,2", At());
		Assert.True(On("IceTrap"));

		Config.currentMode = GameMode.GameOver;
		Run("wait 2f", "click menuStyle", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);
		NoErrors();
	}

	[Fact]
	public void TheMapButtonTogglesThe2DMapWhichTheDarkTrapLocksForThisLevelOnly()
	{
		Play();
		Run("click cameraStyle", "wait 2f");
		Assert.True(MapOn);
		Run("click cameraStyle", "wait 2f");
		Assert.False(MapOn);
		Run("click cameraStyle");
		Walk("left", 1); Walk("front", 2); Walk("right", 11);
		Hit("front", () => Dark);
		Run("wait 2f");
		Assert.False(MapOn);
		Assert.Null(Drawn("cameraStyle"));
		// Left in the dark, through pause and menu: the next level's map is free.
		Run("key F12", "wait 2f", "click menuStyle", "wait 1");
		Play();
		Run("click cameraStyle", "wait 2f");
		Assert.True(MapOn);
	}
}
