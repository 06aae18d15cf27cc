using System.Linq;
using UnityEngine;
using Xunit;

// The menus and the scene routing, from the home page of GameMainScene.
public class MenuTests : GameTest
{
	static void SetWorld(GameDataKey world, string progress) { GameData.SetString(world.ToString(), progress); }

	static string Zeros(int n) { return string.Join("#", Enumerable.Repeat("0", n)); }

	// Home page → world select → tap world N and let the camera glide there.
	static void ZoomInto(int world)
	{
		Run("click play", "wait 0.5", "click world" + world + "(Clone)", "wait 2.5");
	}

	[Fact]
	public void HomePageDrawsItsControlsAndEachLeadsWhereItSays()
	{
		foreach (string name in new[] { "homepage_bg", "V1.0", "play", "email", "sound", "item", "beibao", "high" })
			Assert.NotNull(Drawn(name));
		string[][] buttons = { new[] { "play", "SelectWorld" }, new[] { "item", "Item" }, new[] { "beibao", "Storage" }, new[] { "high", "HighScore" } };
		foreach (string[] b in buttons)
		{
			Run("click " + b[0]);
			Assert.Equal(b[1], Config.currentMode.ToString());
			Config.currentMode = GameMode.HomePage;
			Run("wait 2f");
		}
		NoErrors();
	}

	[Fact]
	public void SoundOffAndOnIsKeptAfterARestart()
	{
		Assert.True(Logged("sound play Sounds/homepage"));
		Run("click sound");
		Assert.False(GameData.GetBool(GameKey.Sound.ToString(), true));
		Assert.True(Logged("sound stop Sounds/homepage"));

		Host.Boot();
		Assert.False(Logged("sound play"));
		Assert.NotNull(Drawn("sound_off"));
		Run("click sound_off");
		Assert.True(Logged("sound play Sounds/homepage"));
		Assert.True(GameData.GetBool(GameKey.Sound.ToString(), false));
	}

	[Fact]
	public void EmailAndExitPromptReachTheDeviceAndTheReviewRewardStaysUnpaid()
	{
		Run("click email");
		Assert.True(Logged("android sendEmail("));
		Run("key F12", "wait 0.5");
		Assert.Contains(Player.log, l => l.StartsWith("android gameExit(") && l.EndsWith("goto)"));
		Assert.Equal(0, GameData.GetInt(GameKey.Gold.ToString()));

		// Once the reward has been credited, the plain prompt is shown.
		Object.FindObjectOfType<GUIHomePage>().GoldResult("1500");
		Run("key F12");
		Assert.Contains(Player.log, l => l.StartsWith("android gameExit(") && l.EndsWith("try)"));
		Assert.Equal(1500, GameData.GetInt(GameKey.Gold.ToString()));
	}

	[Fact]
	public void WorldSelectGlidesToAWorldShowsItAndGlidesBack()
	{
		SetWorld(GameDataKey.First_World, "4#3#1#" + Zeros(12));
		Run("click play", "wait 0.5");
		Assert.NotNull(Drawn("x 5"));
		Transform cam = Camera.main.transform;
		Run("click world3(Clone)", "wait 2.5");
		Assert.Equal(new Vector3(-3018, 15, 14), cam.position);
		Assert.NotNull(Drawn("尖啸冰川"));

		Run("click 100 100", "wait 2.5");
		Assert.Equal(Host.worldCameraPosition, cam.position);
		Assert.Null(Drawn("尖啸冰川"));
		Run("click backbtn");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
	}

	[Fact]
	public void EnterOnWorldsOneToFourOpensTheirLevelSelect()
	{
		for (int world = 1; world <= 4; world++)
		{
			Host.Boot();
			ZoomInto(world);
			Run("click world_btn_enter", "wait 2f");
			Assert.Equal(GameMode.SelectLevel, Config.currentMode);
			Assert.Equal(world, Config.currentWorld);
			Assert.NotNull(Drawn("Textures/SelectLevel/" + (world == 1 ? "level" : "lock_level") + world));
		}
	}

	[Fact]
	public void WorldFiveNeedsAKeyOrAHundredEightyGemsAndSpendsTheKeyOnlyUnder180()
	{
		ZoomInto(5);
		Assert.NotNull(Drawn("world_btn_enter_gray"));
		Assert.Null(Drawn("world_btn_enter"));

		GameData.SetInt(GameKey.KeyFull.ToString(), 2);
		Run("wait 2f", "click world_btn_enter", "wait 1");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal(1, GameData.GetInt(GameKey.KeyFull.ToString()));

		Host.Boot();
		string full = string.Join("#", Enumerable.Repeat("4", 15));
		foreach (GameDataKey w in new[] { GameDataKey.First_World, GameDataKey.Second_World, GameDataKey.Third_World })
			SetWorld(w, full);
		SetWorld(GameDataKey.Fouth_World, full + "#4");
		Assert.Equal(183, Config.currentStone);
		ZoomInto(5);
		Run("click world_btn_enter", "wait 1");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal(1, GameData.GetInt(GameKey.KeyFull.ToString()));
	}

	[Fact]
	public void LevelTilesFollowSavedProgressAndATileStartsItsLevel()
	{
		SetWorld(GameDataKey.Fouth_World, "4#3#2#1#" + Zeros(11) + "#2");
		ZoomInto(4);
		Run("click world_btn_enter", "wait 2f");
		Assert.Equal(5, GUI.draws.Count(d => d.kind == "button" && d.image == "Textures/SelectLevel/level4"));
		Assert.Equal(11, GUI.draws.Count(d => d.image == "Textures/SelectLevel/lock_level4"));
		Assert.Equal(3 + 2 + 1 + 1, GUI.draws.Count(d => d.image == "Textures/SelectLevel/star_light"));

		// The second page holds tile 16, cleared with one crystal.
		Rect last = GUI.draws.Where(d => d.kind == "button").Last(d => d.image == "Textures/SelectLevel/level4").rect;
		Assert.True(last.x > Screen.width);
		Run("click right", "wait 1");
		last = GUI.draws.Where(d => d.kind == "button").Last(d => d.image == "Textures/SelectLevel/level4").rect;
		Assert.InRange(last.x, 0, Screen.width);
		Run("click " + last.center.x + " " + last.center.y);
		Run("wait 1");
		Assert.Equal(60, Config.currentLevel);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void WaitSceneRoutesBySceneStatus()
	{
		Config.sceneStatus = 1;
		Config.backScene = 0;
		Application.LoadLevel("WaitScene");
		Run("wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);

		Config.backScene = 1;
		Application.LoadLevel("WaitScene");
		Run("wait 1");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		Assert.NotNull(Drawn("play"));

		Enter(1, 0);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal(GameMode.Help, Config.currentMode);
	}
}
