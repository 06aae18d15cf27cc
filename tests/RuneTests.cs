using System.Linq;
using UnityEngine;
using Xunit;

// The six runes and their buy dialog, chests and key pieces, the pause screen; all on
// level 1 of world 1: mage at (2,2) facing Left, box at (2,4), monster penned in rows 10-13.
public class RuneTests : GameTest
{
	static readonly string[] runes = { "ArcaneExplosion", "Potence", "Transparent", "Freeze", "Arcane", "Fire" };

	// From WaitScene past the help and the camera glide, with this many of each rune.
	static void Level(int each)
	{
		foreach (string r in runes) GameData.SetInt(r, each);
		Random.seed = 1;
		Enter(1, 0);
		Run("key F12", "wait 6");
	}


	static string Btn(string rune) { return char.ToLower(rune[0]) + rune.Substring(1) + "Btn"; }
	static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	static int Gold() { return GameData.GetInt("Gold"); }

	// Up to a minute for the monster to stand on a line.
	static void Until(System.Func<Vector3, bool> on)
	{
		GameObject m = Tagged("Monster");
		for (int i = 0; i < 600 && !on(m.transform.position); i++) Run("wait 0.1");
	}

	[Fact]
	public void EachRuneActsAlongTheFacingAndIsSpent()
	{
		Level(1);
		// The mage starts facing Left: the arcane arrow flies to lower x on its row.
		Run("click arcaneBtn", "wait 0.1");
		Vector3 a = Tagged("ArcaneItem").transform.position;
		Assert.InRange(a.x, 5, 15);
		Assert.InRange(a.z, 19.9f, 20.1f);

		Run("click potenceBtn", "click transparentBtn");
		Assert.Equal(new[] { ItemType.Potence, ItemType.Transparent }, Config.currentItemList);
		Assert.True(Tagged("PotenceItem").particleEmitter.emit);
		Assert.Equal("Transparent/Diffuse0", Tagged("Person_sub").renderer.materials[0].shader.name);

		// Facing the tree above, ice up column 2 into the pen: the monster turns to an ice block,
		// thaws after 8 s, and the arcane explosion takes it anywhere on the field.
		Run("hold frontStyle 0.1");
		GameObject m = Tagged("Monster");
		Until(p => Mathf.Abs(p.x - 20) < 0.01f);
		Run("click freezeBtn", "wait 1.5");
		Assert.False(m.activeSelf);
		Assert.NotNull(GameObject.Find("IceBox(Clone)"));
		Run("wait 8", "click arcaneExplosionBtn", "wait 2");
		Assert.Null(Tagged("Monster"));

		// Facing Right, the fire arrow flies along x into the box and burns it.
		Walk("right", 1);
		Run("click fireBtn", "wait 0.3");
		Assert.Null(Tagged("Box"));
		Assert.All(runes, r => Assert.Equal(0, GameData.GetInt(r)));
		NoErrors();
	}

	// A second tap inside the cooldown spends nothing; after it, the rune works again.
	[Fact]
	public void EachRuneWaitsOutItsCooldown()
	{
		Level(2);
		int[] seconds = { 10, 2, 3, 3, 3, 4 };
		for (int i = 0; i < runes.Length; i++)
		{
			Run("click " + Btn(runes[i]), "wait " + seconds[i] * 40 + "f", "click " + Btn(runes[i]));
			Assert.Equal(1, GameData.GetInt(runes[i]));
			Run("wait " + (seconds[i] * 10 + 5) + "f", "click " + Btn(runes[i]));
			Assert.Equal(0, GameData.GetInt(runes[i]));
		}
	}

	// Five at first; typed, added or taken away, the count stays within 1-99; Yes pays count x price.
	[Fact]
	public void BuyDialogClampsTheCountAndBuysWithGold()
	{
		GameData.SetInt("Gold", 2000);
		Level(0);
		Run("click fireBtn");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Drawn("1750"));
		Run("click itemCountStyle", "type 000000000", "wait 1f", "click dialogPayAddBtn");
		Assert.NotNull(Drawn("34650"));
		Run("click itemCountStyle", "type x", "wait 1f");
		Assert.NotNull(Drawn("1750"));
		for (int i = 0; i < 5; i++) Run("click dialogPayReduceBtn");
		Assert.NotNull(Drawn("350"));
		Run("click dialogYesStyle");
		Assert.Equal(1650, Gold());
		Assert.Equal(1, GameData.GetInt("Fire"));
		Assert.Equal(1, Time.timeScale);
	}

	// Short of gold: the quick-buy asks the device, which answers unpaid; No steps back, then closes.
	[Fact]
	public void ShortOfGoldQuickBuyAnswersUnpaid()
	{
		GameData.SetInt("Gold", 100);
		Level(0);
		Run("click fireBtn", "click dialogYesStyle");
		Assert.NotNull(Drawn("快速购买?\n2500 金币 = 4元"));
		Run("key F12", "click dialogYesStyle", "wait 5f");
		Assert.True(Logged("android buyCoinsByCMCC(Main Camera, PAY_CODE_02)"));
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal(100, Gold());
		Assert.Equal(0, GameData.GetInt("Fire"));
		Run("click dialogNoStyle");
		Assert.NotNull(Drawn("1750"));
		Run("click dialogNoStyle");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Drawn("fireBtn"));
	}

	[Fact]
	public void AKillDropsAChestWhoseLootIsSaved()
	{
		Level(1);
		// Round to row 12 beside the pen's mouth, facing Left along it.
		Walk("left", 1); Walk("front", 2); Walk("right", 15); Walk("front", 7); Walk("left", 8); Walk("front", 1); Walk("left", 1);
		Until(p => Mathf.Abs(p.z - 120) < 0.01f);
		Random.seed = 1; // drop roll 2 of 1-7: a chest (1-4)
		Run("click fireBtn", "wait 1");
		Assert.Equal(1, GameData.GetInt("ShaguaiCount"));
		GameObject chest = Tagged("Baoxiang");
		Random.seed = 0; // loot roll 218 of 1-300: gold (100-250), 82 of 5-99
		Walk("left", 7 - Mathf.RoundToInt(chest.transform.position.x / 10));
		Assert.Null(Tagged("Baoxiang"));
		Assert.Equal(82, Gold());
		Assert.NotNull(Drawn("[金币] x 82"));
		NoErrors();
	}

	// A drop roll over 4 leaves no chest; a loot roll of 251-260, past the runes and gold, is a
	// Bingjicao. Key pieces come red, blue, white, yellow on free floor (XingyunBili 0.05: every
	// 12 s); the fourth colour makes a full key.
	[Fact]
	public void ChestAndKeyRolls()
	{
		GameData.SetInt("KeyRed", 1); GameData.SetInt("KeyBlue", 1); GameData.SetInt("KeyWhite", 1);
		GameData.SetInt("keyValue", 3);
		GameData.SetFloat("XingyunBili", 0.05f);
		Level(0);
		Vector3 left = new Vector3(10, 1.2f, 20);
		Random.seed = 2; // drop roll 6
		ComponentFactory.inputManager.RandomBaoxiang(left, Quaternion.identity);
		Assert.Null(Tagged("Baoxiang"));
		Random.seed = 1; // drop roll 2
		ComponentFactory.inputManager.RandomBaoxiang(left, Quaternion.identity);
		Random.seed = 6; // loot roll 259
		Walk("left", 1);
		Assert.Equal(1, GameData.GetInt("Bingjicao"));
		Assert.NotNull(Drawn("[冰棘草] x 1"));

		Random.seed = 138; // the yellow piece lands at (3,1), just above the mage
		Run("wait 5");
		Assert.Equal(new Vector3(10, 3.5f, 30), GameObject.Find("KeyPiecesYellow(Clone)").transform.position);
		Walk("front", 1);
		Assert.Equal(1, GameData.GetInt("KeyFull"));
		Assert.All(new[] { "KeyRed", "KeyBlue", "KeyWhite", "KeyPurple" }, k => Assert.Equal(0, GameData.GetInt(k)));
		Run("wait 12");
		Assert.NotNull(GameObject.Find("KeyPiecesRed(Clone)"));
	}

	[Fact]
	public void PauseAndResumeByButtonOrF12_SoundAndRuneShop()
	{
		Level(0);
		Run("click pauseStyle");
		Assert.Equal(GameMode.Pause, Config.currentMode);
		Assert.Equal(0, Time.timeScale);
		Run("click soundBtn");
		Assert.True(Logged("sound stop Sounds/level1"));
		Assert.False(GameData.GetBool("Sound", true));
		Run("click nosoundBtn");
		Assert.Equal(2, Player.log.Count(l => l == "sound play Sounds/level1 (loop)"));
		Assert.True(GameData.GetBool("Sound", false));
		Run("click itemStyle");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Run("click backbtn");
		Assert.Equal(GameMode.Pause, Config.currentMode);
		Run("click resumeStyle");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal(1, Time.timeScale);
		Run("key F12");
		Assert.Equal(GameMode.Pause, Config.currentMode);
		Run("key F12");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		NoErrors();
	}

	// Replay puts the mage back at the start (music off stays off); menu leads to world select,
	// home to the home page.
	[Fact]
	public void PauseReplayMenuAndHome()
	{
		Level(0);
		Walk("right", 1);
		Run("click pauseStyle", "click soundBtn", "click replayStyle", "wait 6");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal(20, Mathf.RoundToInt(Tagged("Person").transform.position.x));
		Assert.Equal(1, Player.log.Count(l => l == "sound play Sounds/level1 (loop)"));
		Run("click pauseStyle", "click menuStyle", "wait 1");
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);
		Run("click backbtn");
		Assert.NotNull(Drawn("sound_off"));

		Level(0);
		Run("click pauseStyle", "click homeStyle", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		NoErrors();
	}
}
