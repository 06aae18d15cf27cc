// The play prefabs: map pieces of each world, traps, crystal, door, the mage, monsters, bosses,
// shots, chests, keys, runes and effects, registered by the Resources paths the play scripts load.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Host
{
	// Prefabs by name, for the inspector fields of the play scene.
	static Dictionary<string, GameObject> pre = new Dictionary<string, GameObject>();

	// Where prefab instances wait until a script moves them: off the field, apart from each other.
	static Vector3 Off(float x, float y) { return new Vector3(x, y, -400); }

	// A prefab placed where its instances wait. cell > 0 gives it a box of cell x 20 x cell (a
	// trigger unless solid), tall enough that everything standing on or flying over a cell meets it.
	static GameObject Pre(string path, string name, string tag, Vector3 at, float cell, bool solid, params Type[] comps)
	{
		GameObject go = Prefab(path, name, tag, comps);
		go.transform.position = at;
		if (cell > 0) Box(go, new Vector3(cell, 20, cell), !solid);
		pre[name] = go;
		return go;
	}

	static Material[] Mats(string name, int n)
	{
		Material[] m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = new Material(Shader.Find(name + i));
		return m;
	}

	static void PlayPrefabs()
	{
		pre.Clear();
		// The defeat screen's animation: frames it loads as a whole folder and ends on the fifth.
		for (int i = 0; i < 5; i++) Player.RegisterResource("Textures/DeadAnim/dead" + i, Placeholder("Textures/DeadAnim/dead" + i));
		Type[] none = new Type[0];
		Type[] particles = { typeof(ParticleEmitter) };
		// Map pieces of worlds 1-4 (the arenas of world 5 use them too): name, tag, box, solid, script.
		string[] pieces = { "road road", "water Water", "side Side", "sideLine Side", "tree Tree",
			"box Box 8 solid", "store Stone 8 solid",
			"firePitfall FirePitfall 8", "icePitfall IcePitfall 8", "lightPitfall LightPitfall 8", "darkPitfall DarkPitfall 8" };
		for (int w = 1; w <= 4; w++)
			foreach (string s in pieces)
			{
				string[] p = s.Split(' ');
				bool pushable = p[1] == "Box" || p[1] == "Stone";
				Type[] comps = p.Length < 3 ? none : pushable ? new[] { typeof(BoxTrigger) } : new[] { typeof(PitfallTrigger) };
				GameObject go = Pre("GameResource/World" + w + "/" + p[0], p[0], p[1], new Vector3(0, 0, -200), p.Length > 2 ? 8 : 0, p.Length > 3, comps);
				// A box moves only while InputManager enables its BoxTrigger for a push.
				if (pushable) go.GetComponent<BoxTrigger>().enabled = false;
			}

		// Effects and tips: no box, nothing reads them but their lifetime.
		GameObject tongguan = Pre("GameResource/tongguan", "tongguan", "tongguan", Vector3.zero, 0, false, particles);
		Pre(null, "chuansong", "chuansong", Vector3.zero, 0, false, particles);
		Pre(null, "lihua", null, Vector3.zero, 0, false, particles);
		Pre("GameResource/chitexiao", "chitexiao", null, Vector3.zero, 0, false, particles);
		Pre("Items/FireBomb", "FireBomb", null, Vector3.zero, 0, false, particles);
		Pre("Items/ArcaneBomb", "ArcaneBomb", null, Vector3.zero, 0, false, particles);
		Pre("Items/MoboItem", "MoboItem", "MoBaoItem", new Vector3(0, 2, 0), 0, false, typeof(ParticleEmitter), typeof(MoBaoItem));
		foreach (string t in new[] { "Boss2Tip", "Boss3Tip", "Boss4Tip1", "Boss4Tip2" })
			Pre("Tips/" + t, t, null, new Vector3(0, 30, 0), 0, false, typeof(MeshRenderer));
		Pre("GameResource/3DText", "3DText", "3DText", Vector3.zero, 0, false, typeof(MeshRenderer), typeof(TextMesh));

		// What stands on a cell and reacts to the mage.
		Pre("GameResource/door", "door", null, Off(0, 0.3f), 8, false, typeof(DoorTrap)).GetComponent<DoorTrap>().tongguanPre = tongguan;
		Pre("GameResource/cystal", "cystal", "cystal", Off(0, 6), 8, false, typeof(CystalTrigger));
		Pre("GameResource/snow_trap", "snow_trap", "IceTrap", Off(0, 4), 8, false, typeof(IceTrap));
		Pre("GameResource/fire_trap", "fire_trap", "FireTrap", Off(0, 4.2f), 8, false, typeof(FireTrap));
		Pre("GameResource/light_trap", "light_trap", "LightTrap", Off(0, 6), 8, false, typeof(LightTrap));
		Pre("GameResource/dark_trap", "dark_trap", "DarkTrap", Off(0, 1.5f), 8, false, typeof(DarkTrap));
		Pre("GameResource/Item/baoxiang", "baoxiang", "Baoxiang", Off(0, 1.2f), 8, false, typeof(BaoxiangTrigger));
		Pre("GameResource/Item/rune", "rune", "Rune", Off(0, 3.5f), 8, false, typeof(RuneTrigger));
		string[] keys = { "Red", "Blue", "White", "Yellow" };
		for (int i = 0; i < 4; i++)
			Pre("GameResource/Item/KeyPieces" + keys[i], "KeyPieces" + keys[i], null, Off(0, 3.5f), 8, false, typeof(KeyTrigger)).GetComponent<KeyTrigger>().KeyType = i;
		for (int i = 1; i <= 4; i++)
			Pre("GameResource/Item/Boss" + i + "_chest", "Boss" + i + "_chest", "Baoxiang", Off(0, 1.2f), 0, false, typeof(Animation), typeof(BossChestAnim));

		// The mage: the mesh with its three materials, the stun stars, the Potence glow.
		GameObject role = Pre("Person/role", "role", "Person", Off(0, 0.1825867f), 0, false, typeof(Animator), typeof(RoleAnim));
		Box(role, new Vector3(4, 20, 4), false);
		role.transform.rotation = Quaternion.Euler(0, -90, 0); // facing Left, as InputManager starts it
		Child(role, "Person_sub", "Person_sub", typeof(SkinnedMeshRenderer)).renderer.materials = Mats("Role/", 3);
		Child(role, "Yun", "Yun", typeof(MeshRenderer), typeof(Yun)).renderer.enabled = false;
		Child(role, "PotenceItem", "PotenceItem", typeof(ParticleEmitter)).particleEmitter.emit = false;

		// Monsters: the ordinary one, the blood trial's melee ("short") and shooter ("long").
		GameObject ice = Pre(null, "IceBox", null, Off(100, 3), 0, false, typeof(IceBox));
		Pre("Person/monster", "monster", "Monster", Off(40, 1.2f), 8, false, typeof(Animator), typeof(MonsterAI)).GetComponent<MonsterAI>().iceBoxPre = ice;
		Pre("GameResource/World5/blood_monster_short", "blood_monster_short", "Monster", Off(40, 1.2f), 8, false, typeof(Animation), typeof(GuaiwuAI1)).GetComponent<GuaiwuAI1>().iceBoxPre = ice;
		Pre("GameResource/World5/blood_monster_long", "blood_monster_long", "Monster", Off(40, 1.2f), 8, false, typeof(Animation), typeof(GuaiwuAI2)).GetComponent<GuaiwuAI2>().iceBoxPre = ice;

		// Bosses, each with its tagged mesh; the first has its rage skin, hidden until it rages.
		Type[] ai = { typeof(Boss1AI), typeof(Boss2AI), typeof(Boss3AI), typeof(Boss4AI) };
		for (int i = 1; i <= 4; i++)
		{
			GameObject b = Pre(null, "Boss" + i, "Boss" + i, Off(70, 1.2f), 8, false, typeof(Animation), ai[i - 1]);
			Child(b, "Boss" + i + "_sub", "Boss" + i + "_sub", typeof(SkinnedMeshRenderer));
			if (i == 1) Child(b, "Boss1_kuangbao", "Boss1_kuangbao", typeof(MeshRenderer)).renderer.enabled = false;
		}

		// Shots: small triggers that fly from the mage, the shooters and the sky.
		Pre("Items/FireItem", "FireItem", "FireItem", Off(0, 8), 4, false, typeof(FireItem));
		Pre("Items/IceItem", "IceItem", "IceItem", Off(0, 8), 4, false, typeof(IceItem));
		Pre("Items/ArcaneItem", "ArcaneItem", "ArcaneItem", Off(0, 8), 4, false, typeof(ArcaneItem));
		Pre("Items/Guaiwu2Shoot", "Guaiwu2Shoot", "Guaiwu2Shoot", Off(0, 5), 4, false, typeof(Guaiwu2Shoot));
		Pre("Items/Boss4Shoot", "Boss4Shoot", null, Off(0, 6.5f), 4, false, typeof(Boss4Shoot));
		Pre("Items/Boss4FireItem", "Boss4FireItem", null, Off(0, 50), 4, false, typeof(Boss4FireItem));
	}
}
