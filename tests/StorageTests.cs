/*
 * Drives the backpack screen with scripted clicks, typing and frame waits, then checks the result
 * in saved values and in the GUI draw log. Set and Get read and write saved integers under a
 * GameKey's name. Count tallies drawn images by file name, and Field returns the text of the first
 * drawn text field. Each test opens the backpack from the home page with the beibao button. Counts
 * changed after that click show only after a one-frame wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The backpack: owned items, details, sales, brewing and attribute upgrades.
public class StorageTests : GameTest
{
	static void Set(GameKey key, int n) { GameData.SetInt(key.ToString(), n); }

	static int Get(GameKey key) { return GameData.GetInt(key.ToString()); }

	/// <summary>
	/// The leading slash and EndsWith keep btn_hecheng from also matching btn_hecheng_gray.
	/// </summary>
	static int Count(string image) { return GUI.draws.Count(d => d.image != null && d.image.EndsWith("/" + image)); }

	/// <summary>
	/// First throws when no text field was drawn, so this works only while the sale dialog is open.
	/// </summary>
	static string Field() { return GUI.draws.First(d => d.kind.StartsWith("textfield")).text; }

	[Fact]
	public void BackpackShowsOwnedItemsDetailsAndSellsForGold()
	{
		GameData.SetInt(ItemType.Potence.ToString(), 2);
		Set(GameKey.Lianjinyaoji, 6);
		Set(GameKey.Gold, 100);
		Run("click beibao");
		Assert.Equal(GameMode.Storage, Config.currentMode);
		Assert.NotNull(Drawn("j1_b"));
		Assert.NotNull(Drawn("lianjin"));

		Run("click j1_b");
		Assert.StartsWith("使用时力量倍增", GUI.draws.Last(d => d.kind == "label").text);
		Run("click hite_btn_no");
		Assert.Null(Drawn("hite_bg"));

		Run("click btn_sell");
		Assert.NotNull(Drawn("确认出售炼金药剂？"));
		// One Lianjinyaoji sells for 1500, so five show 7500. That gives 100 + 7500 = 7600 gold,
		// with 6 - 5 = 1 left.
		Assert.NotNull(Drawn("1500"));
		Run("click hite_kuang", "key Backspace", "type 5", "wait 1f");
		Assert.Equal("5", Field());
		Assert.NotNull(Drawn("7500"));
		Run("click hite_btn_yes");
		Assert.Null(Drawn("hite_bg"));
		Assert.Equal(7600, Get(GameKey.Gold));
		Assert.Equal(1, Get(GameKey.Lianjinyaoji));

		Run("click home");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		NoErrors();
	}

	[Fact]
	public void SaleQuantityStaysWithinOneToNinetyNineAndShortStockIsRefused()
	{
		Set(GameKey.KeyFull, 4);
		Run("click beibao", "click btn_sell", "click hite_kuang", "type abc", "wait 1f");
		// Letters are not taken, and the field keeps 1.
		Assert.Equal("1", Field());
		// Four backspaces clear the field. 999 is clamped to 99, and the total shown is 99 times
		// the key's price.
		Run("key Backspace", "key Backspace", "key Backspace", "key Backspace", "type 999", "wait 1f");
		Assert.Equal("99", Field());
		Assert.NotNull(Drawn((99 * Config.keyfullPrice).ToString()));
		// More digits, even past an int's range, leave the field at 99.
		Run("type 12345678901", "wait 1f");
		Assert.Equal("99", Field());

		// 99 keys asked, 4 owned: nothing sold, the dialog stays with its hint for 3 s.
		Run("click hite_btn_yes");
		Assert.NotNull(Drawn("hite_bg"));
		Assert.NotNull(Drawn("药剂数量不足，出售失败！"));
		Assert.Equal(4, Get(GameKey.KeyFull));
		Assert.Equal(0, Get(GameKey.Gold));
		Run("wait 3");
		Assert.Null(Drawn("药剂数量不足，出售失败！"));
		NoErrors();
	}

	// Each recipe: its potion and three materials with amounts, in row order.
	static readonly object[][] recipes =
	{
		new object[] { GameKey.Xingyunyaoji, GameKey.Bingjicao, 3, GameKey.Xingchenzhixie, 2, GameKey.Mochen, 3 },
		new object[] { GameKey.Lianjinyaoji, GameKey.Hongyaoshi, 3, GameKey.Mohuangcao, 3, GameKey.Xukongsuipian, 3 },
		new object[] { GameKey.Jingshenyaoji, GameKey.Bingjicao, 2, GameKey.Xukongsuipian, 3, GameKey.Tianxiangyulu, 2 },
		new object[] { GameKey.Kangxingyaoji, GameKey.Mohuangcao, 2, GameKey.Mochen, 3, GameKey.Hongyaoshi, 2 },
	};

	[Fact]
	public void EachRecipeIsGreyWhenShortAndBrewsOnePotionFromItsMaterials()
	{
		Run("click beibao");
		Assert.Equal(4, Count("btn_hecheng_gray"));
		foreach (object[] r in recipes)
		{
			// One short of the first material: still grey.
			for (int m = 1; m < 7; m += 2) Set((GameKey)r[m], (int)r[m + 1] - (m == 1 ? 1 : 0));
			Run("wait 1f");
			Assert.Equal(4, Count("btn_hecheng_gray"));

			Set((GameKey)r[1], (int)r[2]);
			Run("wait 1f");
			Assert.Equal(1, Count("btn_hecheng"));
			Run("click btn_hecheng");
			// Brewing spends exact amounts, so every material drops to zero. This also clears
			// shared ones such as Bingjicao before the next recipe.
			for (int m = 1; m < 7; m += 2) Assert.Equal(0, Get((GameKey)r[m]));
			Assert.Equal(1, Get((GameKey)r[0]));
			Run("wait 1f");
			Assert.Equal(4, Count("btn_hecheng_gray"));
		}
		// Each of the four brewed potions is now owned once, and each gets a sell button.
		Assert.Equal(4, Count("btn_sell"));
		NoErrors();
	}

	[Fact]
	public void EachAttributeTakesThreePotionsForTenPointsAndFiveStepsAtMost()
	{
		// Rows: potion, progress, ratio key, step of the ratio.
		object[][] rows =
		{
			new object[] { GameKey.Xingyunyaoji, GameKey.XingyunProgress, GameKey.XingyunBili, -0.1f },
			new object[] { GameKey.Lianjinyaoji, GameKey.LianjinProgress, GameKey.LianjinBili, 0.1f },
			new object[] { GameKey.Kangxingyaoji, GameKey.KangxingProgress, GameKey.kangxingBili, -0.1f },
			new object[] { GameKey.Jingshenyaoji, GameKey.JingshenProgress, GameKey.JingshenBili, 0.1f },
		};
		foreach (object[] row in rows) Set((GameKey)row[0], 18);
		Run("click beibao", "click top_btn_renwu");
		Assert.Equal(4, Count("btn_tisheng"));

		for (int n = 1; n <= 5; n++)
		{
			// Last row first: a row that greys out shifts the later buttons' indices.
			for (int i = 3; i >= 0; i--) Run("click btn_tisheng " + i);
			foreach (object[] row in rows)
			{
				// Each press spends three potions and adds ten progress. After n rounds, 18 - 3n
				// remain and progress is 10n.
				Assert.Equal(18 - 3 * n, Get((GameKey)row[0]));
				Assert.Equal(10 * n, Get((GameKey)row[1]));
				// The ratio starts at 1 and moves by its step each round, compared to four
				// decimals. For example, after two rounds XingyunBili is 1 - 0.2 = 0.8.
				Assert.Equal(1 + n * (float)row[3], GameData.GetFloat(row[2].ToString(), 1), 4);
			}
		}
		// Five steps: grey although 3 potions are left, every bar full.
		Run("wait 1f");
		Assert.Equal(0, Count("btn_tisheng"));
		Assert.Equal(4, Count("btn_tisheng_gray"));
		Assert.Equal(20, Count("ex_bg1"));
		Assert.Equal(4, GUI.draws.Count(d => d.text == "50%"));
		// The grey button changes nothing: 18 - 15 = 3 potions stay.
		Run("click btn_tisheng_gray");
		Assert.Equal(3, Get(GameKey.Xingyunyaoji));
		NoErrors();
	}
}
