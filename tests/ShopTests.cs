using UnityEngine;
using Xunit;

// The rune shop and the gold shop.
public class ShopTests : GameTest
{
	const string Short = "您的金币余额不足，请及时充值！";
	static readonly string[] titles = { "魔法钥匙", "奥术符文", "力量符文", "透明符文", "冰冻符文", "火焰符文", "落星符文" };
	static readonly string[] keys = { "KeyFull", "Arcane", "Potence", "Transparent", "Freeze", "Fire", "ArcaneExplosion" };
	static readonly int[] prices = { 1000, 200, 150, 200, 250, 350, 600 };

	static int Gold() { return GameData.GetInt("Gold"); }

	// A swipe to the next rune in the upper half; the slide takes ten frames.
	static void Next() { Run("drag 600 150 400 150", "wait 10f"); }

	[Fact]
	public void BuyKeyAndRuneThenBackHome()
	{
		GameData.SetInt("Gold", 1200);
		Run("click item", "click buy1");
		Assert.Equal(1, GameData.GetInt("KeyFull"));
		Assert.NotNull(Drawn("当前拥有的数量：1"));
		Next();
		Run("click buy1");
		Assert.Equal(1, GameData.GetInt("Arcane"));
		Assert.Equal(0, Gold());
		Assert.NotNull(Drawn("0"));
		Run("click backbtn");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		NoErrors();
	}

	// Each slot shows its price and a buy takes exactly that and adds that rune; enough is enough.
	[Fact]
	public void RunePrices()
	{
		GameData.SetInt("Gold", 3550);
		Run("click item");
		for (int i = 0; i < 7; i++)
		{
			int before = Gold();
			Assert.NotNull(Drawn(titles[i]));
			Assert.NotNull(Drawn(prices[i].ToString()));
			Run("click buy1");
			Assert.Equal(before - prices[i], Gold());
			Assert.Equal(1, GameData.GetInt(keys[i]));
			if (i < 6) Next();
		}
		Assert.Null(Drawn(Short));
		NoErrors();
	}

	// Short: gold stays, nothing is added, the dialog blocks buy, back and the top bar's top-up.
	[Fact]
	public void ShortOfGoldOpensTopUpDialog()
	{
		GameData.SetInt("Gold", 999);
		Run("click item", "click buy1");
		Assert.NotNull(Drawn(Short));
		Run("click buy1", "click backbtn", "click money 0");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Assert.Equal(999, Gold());
		Assert.Equal(0, GameData.GetInt("KeyFull"));
		Run("click money 1");
		Assert.Equal(GameMode.Shop, Config.currentMode);
		Run("click backbtn");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Assert.Null(Drawn(Short));
		Run("click buy1", "click high_btn_close", "click backbtn");
		Assert.Equal(GameMode.HomePage, Config.currentMode);
		NoErrors();
	}

	// Swipes: only in the upper half, only wider than a fifth of the screen, not past either end;
	// the title changes when the slide ends.
	[Fact]
	public void CarouselSwipes()
	{
		Run("click item", "drag 600 150 450 150", "wait 10f", "drag 600 300 300 300", "wait 10f", "drag 400 150 700 150", "wait 10f");
		Assert.NotNull(Drawn(titles[0]));
		Run("drag 600 150 400 150");
		Assert.NotNull(Drawn(titles[0]));
		Run("wait 10f");
		Assert.NotNull(Drawn(titles[1]));
		for (int i = 2; i < 7; i++) Next();
		Next();
		Assert.NotNull(Drawn(titles[6]));
		Run("drag 400 150 600 150", "wait 10f");
		Assert.NotNull(Drawn(titles[5]));
		NoErrors();
	}

	// Packs answer unpaid: six payment calls, no gold; only a test's own GoldResult credits.
	[Fact]
	public void GoldShopPacksUnpaid()
	{
		Run("click item", "click money");
		Assert.Equal(GameMode.Shop, Config.currentMode);
		for (int i = 0; i < 6; i++) Run("click store_btn_normal " + i);
		Run("wait 5f");
		for (int i = 1; i <= 6; i++) Assert.True(Logged("android buyCoinsByCMCC(ZShop, PAY_CODE_PLACEHOLDER_0" + i + ")"));
		Assert.Equal(0, Gold());
		UnityEngine.Object.FindObjectOfType<GUIShop>().GoldResult("2500");
		Run("click backbtn");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Assert.Equal(2500, Gold());
		Assert.NotNull(Drawn("2500"));
		NoErrors();
	}
}
