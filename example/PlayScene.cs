// The play scene (GamePlayScene) and the play field seen from above.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static partial class Host
{
	/// <summary>
	/// Reads prefabs out of pre, so PlayPrefabs must have run first; Boot registers the prefabs
	/// before it starts any scene.
	/// </summary>
	static void PlayScene()
	{
		// The main camera: the HUD and input (InputManager before GUIHelp, so the F12 that skips
		// the help is not also taken as a pause) and the play screens.
		GameObject cam = Obj("Main Camera", "MainCamera", typeof(Camera), typeof(InputManager), typeof(GUIHelp),
			typeof(GUIPause), typeof(GUIGameOver), typeof(GUIItem), typeof(GUIShop));
		// Places the camera above the field and toward low z, pitched 60 degrees down.
		cam.transform.position = new Vector3(95, 120, -40);
		cam.transform.rotation = Quaternion.Euler(60, 0, 0);
		InputManager im = cam.GetComponent<InputManager>();
		im.rolePre = pre["role"];
		im.chuansongPre = pre["chuansong"];
		im.monsterPre = pre["monster"];
		im.guaiwu1Pre = pre["blood_monster_short"];
		im.guaiwu2Pre = pre["blood_monster_long"];
		im.Boss1Pre = pre["Boss1"];
		im.Boss2Pre = pre["Boss2"];
		im.Boss3Pre = pre["Boss3"];
		im.Boss4Pre = pre["Boss4"];
		im.material_Transparents = Mats("Transparent/Diffuse", 3);
		im.ori_material = Mats("Diffuse", 3);
		// Named placeholders, "InputManager/zengsongItems0" to "…5", stand in for the art.
		im.zengsongItems = Textures("InputManager/zengsongItems", 6);
		im.loadings = Textures("InputManager/loadings", 8);

		Obj("GameStart", null, typeof(GameStart));
		GUIPass pass = Obj("NormailMissionComplete", "NormailMissionComplete", typeof(GUIPass)).GetComponent<GUIPass>();
		pass.lihuaPre = pre["lihua"];
		pass.mCamera = cam.camera;
		Obj("BloodGameOver", null, typeof(GUIBloodGameOver));
		Obj("InfoTip", null, typeof(InfoTip));
		Obj("Map", "Map", typeof(MapInit), typeof(ItemInit));
		Obj("Floor", null, typeof(MeshRenderer), typeof(FloorAuto)).transform.position = new Vector3(95, -1, 70);
		// A second camera straight above the field, pitched 90 degrees and orthographic; Show
		// reports it while it is enabled.
		GameObject map2D = Obj("Camera2D", "Camera2D", typeof(Camera), typeof(CameraMap2D));
		map2D.transform.position = new Vector3(95, 200, 70);
		map2D.transform.rotation = Quaternion.Euler(90, 0, 0);
		map2D.camera.orthographic = true;
		Obj("TaskSystem", "TaskSystem", typeof(TaskSystem));
		SoundObjects();
	}

	/// <summary>
	/// Asks whichever of the four boss scripts is attached, checked in order; any other object
	/// falls through to Boss4AI.
	/// </summary>
	static float BossHp(GameObject b)
	{
		if (b.GetComponent<Boss1AI>() != null) return b.GetComponent<Boss1AI>().GetBossHp();
		if (b.GetComponent<Boss2AI>() != null) return b.GetComponent<Boss2AI>().GetBossHp();
		if (b.GetComponent<Boss3AI>() != null) return b.GetComponent<Boss3AI>().GetBossHp();
		return b.GetComponent<Boss4AI>().GetBossHp();
	}

	static Texture2D[] Textures(string name, int n)
	{
		Texture2D[] a = new Texture2D[n];
		// Names run name0 to name(n-1).
		for (int i = 0; i < n; i++) a[i] = Placeholder(name + i);
		return a;
	}

	static void RegisterPrefabs()
	{
		// Menu prefabs are registered first, then the play prefabs.
		MenuPrefabs();
		PlayPrefabs();
	}

	// What each tag (or, for untagged pieces, name) shows as, and how high it lies: the higher
	// one of a cell is drawn.
	static readonly Dictionary<string, string> marks = new Dictionary<string, string> {
		{ "road", ".0" }, { "Water", "~1" }, { "FirePitfall", "F1" }, { "IcePitfall", "I1" }, { "LightPitfall", "L1" }, { "DarkPitfall", "K1" },
		{ "Side", "#2" }, { "Tree", "T2" }, { "Box", "B2" }, { "Stone", "S2" }, { "cystal", "C2" }, { "door", "D2" },
		{ "FireTrap", "f2" }, { "IceTrap", "i2" }, { "LightTrap", "l2" }, { "DarkTrap", "d2" }, { "IceBox", "o2" },
		{ "Baoxiang", "c3" }, { "Rune", "r3" }, { "KeyPieces", "k3" },
		{ "Monster", "m4" }, { "Boss1", "X5" }, { "Boss2", "X5" }, { "Boss3", "X5" }, { "Boss4", "X5" }, { "Person", "M6" } };

	// The play field seen from above, one character a cell, rows from high z (top) to z = 0
	// (bottom), columns from x = 0 (left); then the HUD facts. Null outside a level.
	static string FieldMap()
	{
		// Null tells Show to list the camera's models instead.
		if (Application.loadedLevelName != "GamePlayScene") return null;
		// World 5 has 30 by 25 cells; the other worlds have 20 by 15.
		int cols = Config.currentWorld == 5 ? 30 : 20, rows = Config.currentWorld == 5 ? 25 : 15;
		char[,] cell = new char[rows, cols];
		int[,] rank = new int[rows, cols];
		int marked = 0;
		foreach (GameObject go in Player.SceneObjects(false))
		{
			string key = go.tag, m;
			// Objects whose tag has no mark are keyed by name with "(Clone)" removed, and every
			// KeyPieces colour shares one mark.
			if (!marks.ContainsKey(key)) key = go.name.StartsWith("KeyPieces") ? "KeyPieces" : go.name.Replace("(Clone)", "");
			if (!marks.TryGetValue(key, out m)) continue;
			// A cell is 10 world units: a position of x 34, z 76 lands in column 3, row 8.
			int x = Mathf.RoundToInt(go.transform.position.x / 10), z = Mathf.RoundToInt(go.transform.position.z / 10);
			// The height digit decides which object shows. Water '1' followed by the mage '6'
			// shows the mage, and a tree '2' arriving afterwards is skipped. An equal height keeps
			// the first object.
			if (x < 0 || z < 0 || x >= cols || z >= rows || (cell[z, x] != '\0' && rank[z, x] >= m[1])) continue;
			cell[z, x] = m[0];
			rank[z, x] = m[1];
			marked++;
		}
		// Null when nothing placed is known, so Show falls back to the model list.
		if (marked == 0) return null;
		StringBuilder sb = new StringBuilder("  field (top row is the highest z; x grows to the right):\n");
		// Rows run from the highest z down to 0, so the picture matches the camera's view.
		for (int z = rows - 1; z >= 0; z--)
		{
			sb.Append("  " + z.ToString("00") + " ");
			for (int x = 0; x < cols; x++) sb.Append(cell[z, x] == '\0' ? ' ' : cell[z, x]);
			sb.AppendLine();
		}
		sb.AppendLine("  (# wall T tree ~ water B box S stone C crystal D door M mage m monster X boss f/i/l/d fire/ice/light/dark trap F/I/L/K their plates o ice block c chest k key r rune)");
		GameObject mage = GameObject.FindGameObjectWithTag("Person");
		InputManager im = ComponentFactory.inputManager;
		// With no mage both values are -1, and the bounds check below reports it off the field.
		int mx = mage == null ? -1 : Mathf.RoundToInt(mage.transform.position.x / 10), mz = mage == null ? -1 : Mathf.RoundToInt(mage.transform.position.z / 10);
		if (mx < 0 || mz < 0 || mx >= cols || mz >= rows) sb.Append("  mage not on the field");
		else sb.Append("  mage at column " + mx + ", row " + mz + (im != null ? ", facing " + im.GetRoleDirection() : ""));
		sb.Append("; crystals " + Config.cystalCount + "; gold " + GameData.GetInt(GameKey.Gold.ToString()));
		if (Config.currentItemList.Count > 0) sb.Append("; runes on: " + string.Join(",", Config.currentItemList));
		// Bosses are found by their tags, Boss1 to Boss4, and each one present adds its hp.
		for (int i = 1; i <= 4; i++)
		{
			GameObject b = GameObject.FindGameObjectWithTag("Boss" + i);
			if (b != null) sb.Append("; boss " + i + " hp " + BossHp(b));
		}
		return sb.AppendLine().ToString();
	}
}
