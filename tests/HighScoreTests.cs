using UnityEngine;
using Xunit;

// The leaderboard: submit, pages, tabs, own row, rename.
public class HighScoreTests : GameTest
{
	static string Me { get { return "玩家" + AndroidDevice.playerId.Substring(0, 4); } }

	// 650 on the levels board; 250 monsters and 1 boss make 41500 on the trial board. Twelve others:
	// Pn has n*100 and n*150, so with the player there are three pages of five.
	static void Open()
	{
		GameData.SetInt("Score", 650);
		GameData.SetInt("ShaguaiCount", 250);
		GameData.SetInt("ShaBossCount", 1);
		for (int n = 1; n <= 12; n++)
		{
			AndroidDevice.Submit("p" + n, "P" + n, "0", (n * 100).ToString(), n.ToString(), "0");
			AndroidDevice.Submit("p" + n, "P" + n, "1", (n * 150).ToString(), "0", n.ToString());
		}
		Run("click high", "wait 2f");
	}

	static void Rename(string name)
	{
		Run("click high_dec_information", "click hite_kuang");
		for (int i = 0; i < 12; i++) Run("key Backspace");
		Run("type " + name, "wait 1f", "click high_btn_save", "wait 1f");
	}

	[Fact]
	public void SubmitShowRenameClose()
	{
		Open();
		Assert.True(Logged("android SubmitScore(650, 0, 0, 0)"));
		Assert.True(Logged("android SubmitScore(41500, 1, 1, 250)"));
		Assert.NotNull(Drawn(Me));
		Assert.NotNull(Drawn("7"));
		// The own row's title comes from the kills submitted, not the trial score.
		Assert.NotNull(Drawn("初级法师"));
		Assert.Null(Drawn(Config.Getachievement(41500)));
		Assert.NotNull(Drawn("P12"));
		Rename("Mage");
		Assert.True(Logged("android updateUser(Mage, false)"));
		Assert.NotNull(Drawn("Mage"));
		Assert.Null(Drawn(Me));
		Run("click high_btn_close");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		NoErrors();
	}

	// Over 12 characters (6 with Chinese) is cut before saving; an empty name fails and the old stays.
	[Fact]
	public void RenameIsCapped()
	{
		Open();
		Rename("MageOfTheNorth");
		Assert.NotNull(Drawn("MageOfTheNor"));
		Rename("北方的大魔法师");
		Assert.NotNull(Drawn("北方的大魔法"));
		Rename("");
		Assert.True(Logged("android updateUser(, false)"));
		Assert.NotNull(Drawn("北方的大魔法"));
		NoErrors();
	}

	// The page moves when the reply lands, not on the click; a short page offers only prev.
	[Fact]
	public void PagingMovesOnReply()
	{
		Open();
		Assert.Null(Drawn("high_btn_left"));
		Vector2 next = Drawn("high_btn_right").rect.center;
		Player.MouseDown(next); Player.MouseUp(next);
		Player.Step(); Player.Step();
		Assert.True(Logged("android getScore(0, 2)"));
		Assert.NotNull(Drawn("P12"));
		Assert.Null(Drawn("high_btn_left"));
		Player.Step();
		Assert.Null(Drawn("P12"));
		Assert.NotNull(Drawn("P7"));
		Assert.NotNull(Drawn("high_btn_left"));
		Run("click high_btn_right");
		Assert.NotNull(Drawn("P1"));
		Assert.Null(Drawn("high_btn_right"));
		Run("click high_btn_left");
		Assert.NotNull(Drawn("P7"));
		Assert.NotNull(Drawn("high_btn_right"));
		NoErrors();
	}

	// The trial tab loads its first page and the player's trial row; the board reopens on levels.
	[Fact]
	public void TabSwitch()
	{
		Open();
		Run("click high_btn_right", "click high_btn_shilian");
		Assert.True(Logged("android getUser(1)"));
		Assert.True(Logged("android getScore(1, 0)"));
		Assert.NotNull(Drawn("high_btn_shilian_on"));
		Assert.NotNull(Drawn("1800"));
		Assert.NotNull(Drawn(Config.Getachievement(1800)));
		Assert.NotNull(Drawn("41500"));
		Assert.NotNull(Drawn("250"));
		Assert.Null(Drawn("1200"));
		Run("click high_btn_close", "wait 1f", "click high", "wait 2f");
		Assert.NotNull(Drawn("high_btn_chuangguan_on"));
		Assert.NotNull(Drawn("1200"));
		Assert.NotNull(Drawn("650"));
		Assert.Null(Drawn("41500"));
		NoErrors();
	}
}
