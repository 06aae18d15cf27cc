using System.Linq;
using UnityEngine;
using Xunit;

// The blood trial: the four boss arenas of world 5, their defeat and pass screens.
public class BloodTests : GameTest
{
	static Transform Mage => ComponentFactory.inputManager.GetRoleObj().transform;
	static GameObject Boss => GameObject.FindGameObjectWithTag("Boss" + (Config.currentLevel + 1));
	static GameObject[] Monsters => GameObject.FindGameObjectsWithTag("Monster");
	static GameObject Find(string name) => GameObject.Find(name + "(Clone)");
	static int Get(string key) => GameData.GetInt(key);
	static int Sum(GameKey first, int n) => Enumerable.Range((int)first, n).Sum(k => Get(((GameKey)k).ToString()));
	// What the pass screen shows dropped: the "xN" labels after the item icons.
	static int Drops() => GUI.draws.Select((d, i) => d.image != null && d.image.StartsWith("Textures/Storage/") && !d.image.EndsWith("jinyaoshi") ? int.Parse(GUI.draws[i + 1].text.Substring(1)) : 0).Sum();

	// The boss's hit points, as the play screen's HUD line prints them.
	static int Hp() => int.Parse(System.Text.RegularExpressions.Regex.Match(Run("show"), @" hp (\d+)").Groups[1].Value);

	// An arena with its help skipped, the camera's glide over and the gift dialog closed.
	static void Arena(int level) { Enter(5, level); Run("click help_btn_tiaoguo", "wait 5", "click zengsongCloseStyle"); }

	// Takes the monsters away where they are not what a test is about.
	static void Clear() { foreach (GameObject m in Monsters) Object.Destroy(m); Run("wait 1f"); }

	// Sends the boss far off the field, where it wanders harmlessly.
	static void Park() { Boss.transform.position = new Vector3(1000, 1.2f, 1000); }

	// Puts the boss three cells ahead of the mage, casts a rune at it, then parks it.
	static void Hit(string rune)
	{
		Boss.transform.position = Mage.position + Mage.forward * 30 + Vector3.up;
		Run("click " + rune, "wait 0.3");
		if (Boss != null) Park();
	}

	static void Die() { Boss.transform.position = Mage.position; Run("wait 2.5"); }

	static bool Until(System.Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Run("wait 0.1");
		return done();
	}


	[Fact]
	public void GiftDialogRunesAndMonsters()
	{
		Random.seed = 1;
		GameData.SetInt("Fire", 2);
		Enter(5, 0);
		Assert.NotNull(Drawn("help_boss_chengbao"));
		Run("click help_btn_tiaoguo", "wait 5");
		Assert.NotNull(Drawn("zengsongCloseStyle"));
		Vector3[] at = Monsters.Select(m => m.transform.position).ToArray();
		Run("wait 1");
		Assert.Equal(at, Monsters.Select(m => m.transform.position).ToArray());

		Run("click zengsongCloseStyle", "click fireBtn", "wait 4.1");
		Assert.Equal(2, Get("Fire"));
		Run("click fireBtn", "wait 2");
		Assert.Equal(1, Get("Fire"));
		Assert.Contains(Monsters, m => !at.Contains(m.transform.position));
		// A shot flies the way its shooter faced, here not up the map.
		System.Func<Transform> shot = () => Player.SceneObjects(false).Where(g => g.name == "Guaiwu2Shoot(Clone)" && g.transform.forward.z < 0.5f).Select(g => g.transform).FirstOrDefault();
		Assert.True(Until(() => shot() != null, 20));
		Transform s = shot();
		Vector3 from = s.position;
		Run("wait 0.2");
		Assert.True(Vector3.Distance(from + s.forward * 8, s.position) < 1);
		Monsters.First(m => m.name.Contains("short")).transform.position = Mage.position;
		Run("wait 1.2");
		Assert.Equal(GameMode.BloodGameOver, Config.currentMode);
		NoErrors();
	}

	[Fact]
	public void MonstersComeBackEvery45sAndRunesAreCollected()
	{
		Random.seed = 1;
		Arena(0);
		Park();
		Clear();
		Assert.Equal(9, LocalCache.GetMonsterCount() + LocalCache.GetLongMonsterCount());
		Until(() => Time.time > 44.9f, 45);
		Assert.Empty(Monsters);
		Run("wait 0.2");
		Assert.Equal(9, Monsters.Length);

		Clear();
		int runes = Sum(GameKey.Potence, 6);
		Assert.True(Until(() => Find("rune") != null, 20));
		Vector3 d = (Find("rune").transform.position - Mage.position) / 10;
		Step(d.z > 0 ? "front" : "back", Mathf.Abs(Mathf.RoundToInt(d.z)));
		Step(d.x > 0 ? "right" : "left", Mathf.Abs(Mathf.RoundToInt(d.x)));
		Assert.Null(Find("rune"));
		Assert.Equal(runes + 1, Sum(GameKey.Potence, 6));
	}

	[Fact]
	public void BossOneHitRageKillChestPass()
	{
		GameData.SetFloat("JingshenBili", 9);
		Arena(0);
		Clear();
		Assert.Equal(500, Hp());
		Hit("fireBtn");
		Assert.Equal(140, Hp());
		Assert.NotNull(Drawn("-360"));
		Assert.Equal(140f / 500 * 40, Drawn("xuetiaoBg2").rect.width, 1);
		Run("wait 1");
		Assert.True(GameObject.FindGameObjectWithTag("Boss1_kuangbao").renderer.enabled);

		foreach (string rune in new[] { "freezeBtn", "arcaneBtn", "freezeBtn" })
			if (Boss != null) Hit(rune);
		Assert.Null(Boss);
		Assert.NotNull(Find("Boss1_chest"));
		Assert.Equal(GameMode.None, Config.currentMode);
		Run("wait 3.5");
		Assert.Equal(GameMode.BloodGamePass, Config.currentMode);
		Assert.NotNull(Drawn("title_pass"));
		NoErrors();
	}

	[Fact]
	public void BossSpecials()
	{
		// Boss 2 under 300 hp stuns the mage every 10 s, and smashes a box it walks into.
		GameData.SetFloat("JingshenBili", 13);
		Arena(1);
		Clear();
		Hit("fireBtn");
		Assert.True(Until(() => Find("Boss2Tip") != null, 11));
		Assert.True(GameObject.FindGameObjectWithTag("Yun").renderer.enabled);
		Vector3 was = Mage.position;
		Step("right", 1);
		Assert.Equal(was, Mage.position);
		Transform b = Boss.transform;
		Vector3 p;
		do { p = b.position; Run("wait 1f"); } while (b.position != p);
		b.position = new Vector3(80, 1.2f, 60) - b.forward * 20;
		Assert.True(Until(() => GameObject.FindGameObjectsWithTag("Box").Length < 8, 3));

		// Boss 3 turns transparent; the mage freezes now and then.
		Host.Boot();
		Arena(2);
		Clear();
		Assert.True(Until(() => Boss.GetComponent<Boss3AI>().isTransparent(), 5));
		Park();
		Assert.True(Until(() => Find("Boss3Tip") != null, 20));
		Assert.Equal("InputManager/lightRoles5", GameObject.FindGameObjectWithTag("Person_sub").renderer.materials[0].mainTexture.name);

		// Boss 4 shoots and rains fire on the mage: transparency takes one ball.
		Host.Boot();
		Arena(3);
		Clear();
		Park();
		Run("click transparentBtn");
		Assert.True(Until(() => Find("Boss4Shoot") != null, 5));
		Assert.True(Until(() => Find("Boss4Tip1") != null, 20));
		Run("wait 6.1");
		Assert.Equal(49, Player.SceneObjects(false).Count(g => g.name == "Boss4FireItem(Clone)"));
		Run("wait 2");
		Assert.Empty(Config.currentItemList);
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		NoErrors();
	}

	// Boss 2: a rune's damage times JingshenBili (1 until the backpack raises it); Potence adds 20%.
	[Fact]
	public void BossDamageImmunitiesAndDodges()
	{
		Arena(1);
		Clear();
		Assert.Equal(800, Hp());
		Hit("fireBtn");
		Assert.Equal(760, Hp());
		Assert.NotNull(Drawn("-40"));
		GameData.SetFloat("JingshenBili", 1.5f);
		Hit("arcaneBtn");
		Assert.Equal(715, Hp());
		Hit("freezeBtn");
		Assert.Equal(685, Hp());
		Run("click potenceBtn", "wait 4");
		Hit("fireBtn");
		Assert.Equal(613, Hp());
		Assert.NotNull(Drawn("暴击"));
		Assert.Equal(613f / 800 * 40, Drawn("xuetiaoBg2").rect.width, 1);

		// Boss 3: freeze never hurts it, fire misses it while transparent, else deals double.
		Host.Boot();
		Arena(2);
		Clear();
		Assert.True(Until(() => Boss.GetComponent<Boss3AI>().isTransparent(), 5));
		Hit("fireBtn");
		Assert.NotNull(Drawn("闪避"));
		Hit("freezeBtn");
		Assert.NotNull(Drawn("免疫"));
		Assert.Equal(450, Hp());
		Assert.True(Until(() => !Boss.GetComponent<Boss3AI>().isTransparent(), 6));
		Hit("fireBtn");
		Assert.Equal(330, Hp());

		// Boss 4: fire never hurts it, freeze deals half as much again.
		Host.Boot();
		Arena(3);
		Clear();
		Hit("fireBtn");
		Assert.NotNull(Drawn("免疫"));
		Assert.Equal(1000, Hp());
		Hit("freezeBtn");
		Assert.Equal(955, Hp());

		// Boss 1 in its rage resists three hits in ten.
		Host.Boot();
		GameData.SetFloat("JingshenBili", 9);
		Arena(0);
		Clear();
		Hit("fireBtn");
		Run("wait 1");
		Random.seed = 1;
		Hit("arcaneBtn");
		Assert.NotNull(Drawn("抵抗"));
		Assert.Equal(140, Hp());

		// A freeze slows it, in its ice skin, for 4 s.
		GameData.SetFloat("JingshenBili", 1);
		Hit("freezeBtn");
		Run("wait 2.5");
		Assert.Same(Boss.GetComponent<Boss1AI>().boss1_ice, GameObject.FindGameObjectWithTag("Boss1_sub").renderer.materials[0].mainTexture);
	}

	// A shot or fire ball that hits in the last second of its life still ends the run.
	[Fact]
	public void LateHitsStillEndTheRun()
	{
		foreach (var (item, life) in new[] { ("Guaiwu2Shoot", 6f), ("Boss4Shoot", 6f), ("Boss4FireItem", 5f) })
		{
			Host.Boot();
			Arena(0);
			Park();
			Clear();
			// Up into the sky, where it meets nothing, until it is put on the mage.
			GameObject s = Object.Instantiate(Resources.Load("Items/" + item), new Vector3(0, 900, 0), Quaternion.Euler(-90, 0, 0)) as GameObject;
			Run(System.FormattableString.Invariant($"wait {life - 0.6f}"));
			s.transform.position = Mage.position;
			Run("wait 1.5");
			Assert.Equal(GameMode.BloodGameOver, Config.currentMode);
		}
		NoErrors();
	}

	[Fact]
	public void DefeatScreenKeysForGoldAndMenu()
	{
		Random.seed = 1;
		GameData.SetInt("Gold", 3500);
		Arena(0);
		Assert.True(Until(() => Config.currentMode == GameMode.BloodGameOver, 60));
		Run("wait 2");
		Assert.NotNull(Drawn("还是磨练磨练再来吧，凡人!"));
		Assert.NotNull(Drawn("dead4"));

		Run("click replayBtn");
		Assert.NotNull(Drawn("5000"));
		Run("click hite_btn_yes");
		Assert.NotNull(Drawn("快速购买?\n2500 金币 = 4元"));
		Run("click hite_btn_yes");
		Assert.True(Logged("android buyCoinsByCMCC(BloodGameOver, PAY_CODE_PLACEHOLDER_02)"));
		Assert.Equal(3500, Get("Gold"));

		Run("click hite_btn_no", "click btn_reduce", "click btn_reduce");
		Assert.NotNull(Drawn("3000"));
		Run("click hite_btn_yes");
		Assert.Equal(3, Get("KeyFull"));
		Assert.Equal(500, Get("Gold"));
		// The purchase sets the time going again behind the screen, so the boss may strike anew.
		Assert.True(Until(() => Config.currentMode == GameMode.BloodGameOver, 2));
		Run("click meunBtn", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);
		NoErrors();
	}

	[Fact]
	public void RetryKeyGate()
	{
		GameData.SetInt("KeyFull", 1);
		Arena(0);
		Die();
		Run("click replayBtn", "wait 5", "click zengsongCloseStyle");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal(0, Get("KeyFull"));

		Die();
		// The fall plays again and stops the time.
		Run("wait 2");
		Assert.NotNull(Drawn("dead4"));
		Assert.Equal(0, Time.timeScale);
		Run("click replayBtn");
		Assert.Equal(GameMode.BloodGameOver, Config.currentMode);
		// The dialog keeps its count within 1..99.
		Run("click hite_kuang", "type 000000000", "wait 1f");
		Assert.NotNull(Drawn("99000"));
		Run(Enumerable.Repeat("key Backspace", 9).Append("wait 1f").ToArray());
		for (int i = 0; i < 5; i++) Run("click btn_reduce");
		Assert.NotNull(Drawn("1000"));

		Run("click hite_btn_no");
		string full = string.Join("#", Enumerable.Repeat("4", 15));
		foreach (GameDataKey w in System.Enum.GetValues(typeof(GameDataKey)))
			GameData.SetString(w.ToString(), w == GameDataKey.Fouth_World ? full + "#4" : full);
		GameData.SetInt("KeyFull", 1);
		Run("click replayBtn", "wait 1");
		Assert.Equal(GameMode.MainPlay, Config.currentMode);
		Assert.Equal(1, Get("KeyFull"));
	}

	[Fact]
	public void PassScreen()
	{
		GameData.SetFloat("JingshenBili", 40);
		GameData.SetInt("ShaguaiCount", 150);
		Arena(3);
		Clear();
		int items = Sum(GameKey.Bingjicao, 13);
		Hit("arcaneBtn");
		Run("wait 3.5");
		Assert.Equal(GameMode.BloodGamePass, Config.currentMode);
		Assert.NotNull(Drawn(Language.achievement[1]));
		int gold = Get("Gold");
		Assert.NotNull(Drawn("x" + gold));
		Assert.InRange(gold, 500, 1999);
		Assert.Equal(1, Get("KeyFull"));
		Assert.Equal(Sum(GameKey.Bingjicao, 13) - items, Drops());

		Run("click itemBtn", "wait 2f");
		Assert.Equal(GameMode.Item, Config.currentMode);
		Run("click backbtn", "wait 2f");
		Assert.Equal(GameMode.BloodGamePass, Config.currentMode);
		Assert.Equal(gold, Get("Gold"));
		Run("click nextBtn", "wait 1");
		Assert.Equal(GameMode.BloodGamePass, Config.currentMode);
		Run("click meunBtn", "wait 1");
		Assert.Equal("GameMainScene", Application.loadedLevelName);
		Assert.Equal(GameMode.SelectWorld, Config.currentMode);

		Host.Boot();
		GameData.SetFloat("JingshenBili", 40);
		Arena(0);
		Hit("arcaneBtn");
		Run("wait 3.5", "click nextBtn", "wait 1");
		Assert.Equal(1, Config.currentLevel);
		Assert.NotNull(Drawn("help_boss_shamo"));
		NoErrors();
	}

	// The same seed rolls the same gold and drops, another seed others.
	[Fact]
	public void RewardRollsFollowTheSeed()
	{
		string[] seen = new string[3];
		for (int run = 0; run < 3; run++)
		{
			Host.Boot();
			GameData.SetFloat("JingshenBili", 40);
			Arena(0);
			Clear();
			Hit("arcaneBtn");
			Random.seed = run < 2 ? 7 : 8;
			Run("wait 3.5");
			seen[run] = string.Join(" ", GUI.draws.Select(d => d.image + d.text));
		}
		Assert.Equal(seen[0], seen[1]);
		Assert.NotEqual(seen[0], seen[2]);
	}
}
