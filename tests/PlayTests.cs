using System.Linq;
using UnityEngine;
using Xunit;

// Help pages, walking, pushing, crystals, the door and the pass screen.
public class PlayTests : GameTest
{
	// Starts a level from WaitScene, skips its help with F12 and waits out the camera's glide.
	static void Play(int world, int level)
	{
		Enter(world, level);
		Run("key F12", "wait 5");
	}

	// Walks a route such as "R3 B1": a direction (Front, Back, Left, Right) and a number of cells.
	static void Walk(string route)
	{
		foreach (string s in route.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
			Step(s[0] == 'F' ? "front" : s[0] == 'B' ? "back" : s[0] == 'L' ? "left" : "right", int.Parse(s.Substring(1)));
	}

	static Vector3 Pos(string tag) { return GameObject.FindGameObjectWithTag(tag).transform.position; }

	static void At(string tag, int col, int row)
	{
		Assert.Equal(col * 10f, Pos(tag).x, 2);
		Assert.Equal(row * 10f, Pos(tag).z, 2);
	}

	// Walks into the door with a crystal and waits out the exit animation; returns the clear time.
	static int Pass(string route)
	{
		Walk(route);
		Run("wait 4");
		Assert.Equal(GameMode.Pass, Config.currentMode);
		string[] t = GUI.draws.First(d => d.text != null && d.text.Contains(" : ")).text.Split(" : ");
		return int.Parse(t[0]) * 60 + int.Parse(t[1]);
	}

	static string World(GameDataKey w) { return GameData.GetString(w.ToString()); }

	[Fact]
	public void HelpPagesSwipeShowRuneInfoAndSkipBuildsTheLevelBehindTheCameraGlide()
	{
		Run("click play", "wait 0.5", "click world1(Clone)", "wait 2.5", "click world_btn_enter", "wait 0.5", "click level1", "wait 1");
		Assert.Equal(GameMode.Help, Config.currentMode);
		Assert.Equal(0, Drawn("help_xianjing").rect.x);
		Assert.NotNull(Drawn("help_page1_on"));
		Run("drag 600 240 200 240", "wait 1");
		Assert.Equal(0, Drawn("help_yuansu_chengbao").rect.x);
		Assert.NotNull(Drawn("help_page2_on"));
		Run("click help_btn_shuoming");
		Assert.NotNull(Drawn("fuwen_bg"));
		Run("click high_btn_close");
		Assert.Null(Drawn("fuwen_bg"));

		Run("click help_btn_tiaoguo", "wait 1.5");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Contains("mage not on the field", Run("show"));
		Run("wait 1");
		At("Person", 2, 2);
		At("Monster", 2, 11);
		Assert.Null(Drawn("frontStyle"));
		Run("wait 3");
		Assert.NotNull(Drawn("frontStyle"));
		Assert.Equal(new Vector3(20, 0, -10), Vector3.Scale(Camera.main.transform.position, new Vector3(1, 0, 1)));
		NoErrors();
	}

	[Fact]
	public void ADirectionMovesOneCellAndWallsTreesAndWaterStopTheMage()
	{
		Play(1, 0);
		// From (2,2): a tree ahead, a free cell, the wall, a free cell down, one right, water.
		string[] steps = { "F1 2 2", "L1 1 2", "L1 1 2", "B1 1 1", "R1 2 1", "R1 2 1" };
		foreach (string[] s in steps.Select(x => x.Split(' ')))
		{
			Walk(s[0]);
			At("Person", int.Parse(s[1]), int.Parse(s[2]));
		}
		Assert.Contains("facing Right", Run("show"));
		NoErrors();
	}

	[Fact]
	public void ABoxMovesAheadWithTheGridButNotIntoAnOccupiedCell()
	{
		Play(1, 0);
		Walk("R2");
		At("Box", 5, 2);
		Assert.Null(LocalCache.GetPostionObject("4020"));
		Walk("R1");
		Assert.Equal("Box", LocalCache.GetPostionObject("6020").tag);
		// A tree stands behind the box now.
		Walk("R1");
		At("Box", 6, 2);
		At("Person", 5, 2);
		NoErrors();
	}

	[Fact]
	public void AStoneMovesOnlyWithPotence()
	{
		GameData.SetInt(ItemType.Potence.ToString(), 1);
		Play(1, 0);
		Walk("L1 F2 R13 B1 R1");
		At("Person", 14, 3);
		Run("click potenceBtn");
		Assert.Contains(ItemType.Potence, Config.currentItemList);
		Assert.Equal(0, GameData.GetInt(ItemType.Potence.ToString()));
		Walk("R1");
		At("Stone", 16, 3);
		Assert.Equal("Stone", LocalCache.GetPostionObject("16030").tag);
		Assert.Empty(Config.currentItemList);
		Walk("R1");
		At("Person", 15, 3);
		NoErrors();
	}

	[Fact]
	public void TheDoorWantsACrystalThenThePassScreenSavesAndGoesOn()
	{
		Play(1, 0);
		Walk("R3 B1 R11 F12 R1");
		Assert.NotNull(Drawn("txt_need"));
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Walk("L1 B5 L1");
		Assert.Equal(1, Config.cystalCount);
		Assert.NotNull(Drawn("InputManager/cystle1"));
		Walk("R1 F5 R1");
		Assert.Equal(GameMode.None, Config.currentMode);
		int t = Pass("");
		Assert.NotNull(Drawn("GUIPass/cystle1"));
		Assert.Null(Drawn("GUIPass/cystle2"));
		// First clear with one crystal: star bonus 100+20, clear 300+100, less a point a second.
		Assert.NotNull(Drawn((520 - t) + "  (+" + (520 - t) + ")"));
		Assert.NotNull(Drawn((40 - t / 10) + " (+" + (40 - t / 10) + ")[+0%Up]"));
		Assert.Equal(520 - t, GameData.GetInt(GameKey.Score.ToString()));
		Assert.Equal(40 - t / 10, GameData.GetInt(GameKey.Gold.ToString()));
		Assert.StartsWith("2#1#0#", World(GameDataKey.First_World));

		Run("click itemStyle");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Run("click backbtn");
		Assert.Equal(GameMode.Pass, Config.currentMode);
		Run("click passStyle", "wait 5");
		Assert.Equal(1, Config.currentLevel);
		Assert.NotNull(Drawn("关卡：2"));
		NoErrors();
	}

	[Fact]
	public void ABetterClearRaisesItsStarsPaysBonusGoldAndKeepsTheNextLevel()
	{
		GameData.SetString(GameDataKey.First_World.ToString(), string.Join("#", Enumerable.Repeat("2", 15)));
		GameData.SetString(GameDataKey.Second_World.ToString(), "4" + string.Concat(Enumerable.Repeat("#0", 14)));
		GameData.SetFloat(GameKey.LianjinBili.ToString(), 1.5f);
		Play(1, 14);
		int t = Pass("F4 R3 F4 R5 L8 F3");
		Assert.NotNull(Drawn("GUIPass/cystle2"));
		// Two crystals: 220+34 and 300+240; gold (31+44-t/10) and half again.
		Assert.Equal(794 - t, GameData.GetInt(GameKey.Score.ToString()));
		int gold = (75 - t / 10) * 3 / 2;
		Assert.NotNull(Drawn(gold + " (+" + gold + ")[+50%Up]"));
		Assert.EndsWith("#2#3", World(GameDataKey.First_World));
		Assert.StartsWith("4#0#", World(GameDataKey.Second_World));

		Run("click menuStyle", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);
		NoErrors();
	}

	[Fact]
	public void WorldEndsGoThroughWaitSceneWhileLevel59GoesOnTo60AndTheLastToTheMenu()
	{
		// A replay that is no better pays no star bonus and keeps the status.
		GameData.SetString(GameDataKey.Third_World.ToString(), string.Join("#", Enumerable.Repeat("4", 15)));
		Play(3, 44);
		int t = Pass("R4 F2 R6 F3 R6 F6 L1");
		Assert.Equal(840 - t, GameData.GetInt(GameKey.Score.ToString()));
		Assert.EndsWith("#4#4", World(GameDataKey.Third_World));
		Run("click passStyle", "wait 1");
		Assert.Equal(2, Config.sceneStatus);
		Assert.Equal(GameMode.Help, Config.currentMode);
		Assert.Equal(4, Config.currentWorld);
		Assert.Equal(45, Config.currentLevel);

		Play(4, 59);
		Pass("F4 R1 F3 L1 R1 F4 R13");
		Run("click passStyle", "wait 5");
		Assert.Equal(0, Config.sceneStatus);
		Assert.Equal(60, Config.currentLevel);
		Assert.Equal(4, Config.currentWorld);
		Assert.NotNull(Drawn("关卡：61"));

		Pass("F1 R4 F6 R3 F4 R7 B1");
		Assert.EndsWith("#2", World(GameDataKey.Fouth_World));
		Run("click passStyle", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);
		NoErrors();
	}
}
