/*
 * Builds the scene for one level from two integer grids: a ground layer and an object layer placed
 * on top of it. InitMap picks the grid pair by world and level, then walks the ground layer and
 * after it the object layer, one cell at a time. For each cell it creates or reuses an object, or
 * records a spawn position in LocalCache. CreateGameObject first asks LocalCache for a free clone
 * of the type and only falls back to CreateElement, which loads a prefab through Resource and
 * instantiates it. Other code can read the loaded grids through GetCurrentLevelMap once InitMap
 * has run.
 */
using UnityEngine;

public class MapInit : MonoBehaviour {

	//共赢地形获取
	private GameObject floor;
	private GameObject box;
	private GameObject store;
	private GameObject roadcystal;
	private GameObject cystal;
	private GameObject side;
	private GameObject firePitfall;
	private GameObject icePitfall;
	private GameObject lightPitfall;
	private GameObject darkPitfall;
	private GameObject tree;
	private GameObject grass;
	private GameObject water;
	private GameObject water1;

	//陷阱获取
	private GameObject dark_trap;
	private GameObject fire_trap;
	private GameObject ice_trap;
	private GameObject light_trap;
	/// <summary>
	/// Set to the monster prefab each time the object layer holds a MONSTER cell; only the position
	/// is handed to LocalCache here.
	/// </summary>
	private GameObject moster;
	private GameObject door;

	/// <summary>
	/// Set to the long blood monster prefab for the current world each time a BLOOD_MONSTER_LONG
	/// cell is found.
	/// </summary>
	private GameObject blood_long_monster;
	/// <summary>
	/// Set to the short blood monster prefab each time a BLOOD_MONSTER_SHORT cell is found.
	/// </summary>
	private GameObject blood_short_monster;
	private GameObject blood_boss;

	/// <summary>
	/// Ground layer, indexed [row, column]; the row gives z and the column gives x. After LoadMap
	/// it refers to a static grid, not a copy.
	/// </summary>
	private int[,] map_layer_1;
	/// <summary>
	/// Object layer, with the same shape and indexing as the ground layer. Its cells are read only
	/// after every ground cell has been placed.
	/// </summary>
	private int[,] map_layer_2;

	/// <summary>
	/// Column count (x). It is set by InitMap to match the chosen grid size: 20, or 30 in world 5.
	/// </summary>
	private int numX;
	/// <summary>
	/// Row count (z): 15, or 25 in world 5.
	/// </summary>
	private int numY;

	/// <summary>
	/// World units between neighbouring cells. For example, the cell at row 2, column 3 is placed
	/// at x = 30, z = 20.
	/// </summary>
	private int postion_x = 10;
	private int postion_y = 10;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/**
	 * 根据当前level绘制地图
	 */
	public void InitMap( int level ){

		// World 5 uses 25x30 grids, and every other world uses 15x20. The fresh zero-filled arrays
		// are kept only when the loader has no case for the level; otherwise they are replaced by
		// the static grids. The loops below assume the loaded grid has at least numY rows and numX
		// columns.
		if( Config.currentWorld != 5 ){
			map_layer_1 = new int[ 15, 20 ];
			map_layer_2 = new int[ 15, 20 ];
			LoadMap( level );
			numX = 20;
			numY = 15;
		}else{
			map_layer_1 = new int[ 25, 30 ];
			map_layer_2 = new int[ 25, 30 ];
			LoadBloodMap( level );
			numX = 30;
			numY = 25;
		}

		// A single vector is reused for every cell; Set overwrites all three components, so
		// nothing carries over from the previous cell.
		Vector3 pos = new Vector3();
		
		// First pass: ground tiles and trap switches, all at y = 0. Values with no case here place
		// nothing on the ground layer.
		for ( int u = 0; u < numY; u++) {
			for( int v = 0; v < numX; v++) {
				pos.Set( v * postion_x, 0, u * postion_y);
				// u is the row (z) and v is the column (x), matching the [rows, columns] shape
				// allocated above.
				int type = map_layer_1[u, v];
				
				switch (type) {
					case Config.FLOOR:
						CreateGameObject(pos, Config.FLOOR);
						break;
					case Config.ICE_TRAP_SWICTH:
						CreateGameObject(pos, Config.ICE_TRAP_SWICTH);
					break;
					case Config.LIGHT_TRAP_SWICTH:
					CreateGameObject(pos, Config.LIGHT_TRAP_SWICTH);
					break;
					case Config.FIRE_TRAP_SWICTH:
						CreateGameObject(pos, Config.FIRE_TRAP_SWICTH);
						break;
					case Config.DARK_TRAP_SWICTH:
						CreateGameObject(pos, Config.DARK_TRAP_SWICTH);
						break;
					case Config.WATER_ROAD:
						// The position key joins x and z with no separator, so different cells can
						// share a key. For example, x = 110, z = 0 and x = 1, z = 100 would both
						// give "1100" if x = 1 occurred. Every x and z here is a multiple of 10, and
						// no two such cells of the grid share a key.
						LocalCache.AddGamePostionCache(pos.x.ToString()+pos.z.ToString(), CreateGameObject(pos, Config.WATER_ROAD));
						break;
				}
			}
		}

		// Second pass: objects on the upper layer. It uses the same x+z key as the water cells, so
		// a cell with water below and, for example, a wall above is added to the position cache
		// twice under one key. How LocalCache treats such repeats is decided by LocalCache.
		for ( int u = 0; u < numY; u++) {
			for( int v = 0; v < numX; v++) {
				pos.Set( v * postion_x, 0, u * postion_y);
				int type = map_layer_2[u, v];
				
				switch (type) {
					case Config.WALL:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(pos, Config.WALL));
						break;
					case Config.WALL_SIDE:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(pos, Config.WALL_SIDE));
						break;
					case Config.PERSON:
						// The player is not created here. Only its start position is stored, at a
						// fixed height of 0.1825867.
						LocalCache.AddPerson( new Vector3(pos.x, 0.1825867f, pos.z) );
						break;
					case Config.MONSTER:
						// The prefab is fetched again for every monster cell. Each monster's
						// position is stored under the current value of Config.masterIndex, which
						// then advances; for example, three monster cells starting from 0 get
						// indexes 0, 1 and 2. InitMap never resets this counter.
						moster = Resource.GetGameObject("Person/monster", Config.MONSTER);
						LocalCache.AddmonsterCache( Config.masterIndex, new Vector3(pos.x, 1.2f, pos.z));
						Config.masterIndex ++;
						break;
					case Config.BOX:
						GameObject box_2 = CreateGameObject(pos, Config.BOX);
						// Sets the box collider to solid instead of trigger. This runs on both new
						// and reused boxes. It throws if the prefab has no BoxCollider.
						box_2.GetComponent<BoxCollider>().isTrigger = false;
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), box_2);
						break;
					case Config.LEVELUP:
						// Each type has its own height. The door sits at y = 0.3, and below that
						// the crystal is at 6.0 and the traps are at 4.0, 4.2, 6.0 and 1.5, while
						// other objects stay at y = 0.
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 0.3f, pos.z), Config.LEVELUP));
						break;
					case Config.MAGIC_FRAGMENT:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 6.0f, pos.z), Config.MAGIC_FRAGMENT));
						break;
					case Config.TREE:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(pos, Config.TREE));
						break;
					case Config.STORE:
						GameObject store_2 = CreateGameObject(pos, Config.STORE);
						// Stores are made solid the same way as boxes.
						store_2.GetComponent<BoxCollider>().isTrigger = false;
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), store_2);
						break;
					case Config.ICE_TRAP:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 4.0f, pos.z), Config.ICE_TRAP));
						break;
					case Config.FIRE_TRAP:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 4.2f, pos.z), Config.FIRE_TRAP));
						break;
					case Config.LIGHT_TRAP:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 6.0f, pos.z), Config.LIGHT_TRAP));
						break;
					case Config.DARK_TRAP:
						LocalCache.AddGamePostionCache(pos.x.ToString() + pos.z.ToString(), CreateGameObject(new Vector3(pos.x, 1.5f, pos.z), Config.DARK_TRAP));
						break;
					case Config.BLOOD_MONSTER_LONG:
						// The long monster's path uses Config.currentWorld, so in world 5 it reads
						// from the World5 folder. Tiles and walls, by contrast, use the
						// currentLevel + 1 folder. Long monsters have their own counter and cache.
						blood_long_monster = Resource.GetGameObject("GameResource/World" + Config.currentWorld + "/blood_monster_long", Config.BLOOD_MONSTER_LONG);
						LocalCache.AddLongMonsterCache( Config.longMonsterIndex, new Vector3(pos.x, 1.2f, pos.z));
						Config.longMonsterIndex ++;
						break;
					case Config.BLOOD_MONSTER_SHORT:
						blood_short_monster = Resource.GetGameObject("GameResource/World" + Config.currentWorld + "/blood_monster_short", Config.BLOOD_MONSTER_SHORT);
						// Short blood monsters share Config.masterIndex and the monster cache with
						// ordinary MONSTER cells, so both kinds draw indexes from one sequence.
						LocalCache.AddmonsterCache( Config.masterIndex, new Vector3(pos.x, 1.2f, pos.z));
						Config.masterIndex ++;
						break;
					case Config.BLOOD_BOSS:
						// As with the player, only the boss spawn position is recorded, at height
						// 1.2.
						LocalCache.AddBossPerson( new Vector3(pos.x, 1.2f, pos.z) );
						break;
				}
			}
		}

	}

	/**
	 * 根据传入的类型和位置，在定位生成GameObject
	 */
	private GameObject CreateElement(Vector3 postion, int elementType) {
		// Loads the prefab for the type and instantiates it at the given position with the
		// prefab's own rotation. The new instance is then registered with LocalCache under the
		// same type. Types with no case here return null, and CreateGameObject then fails when it
		// reads the instance id, so elementType must be one of the listed values.
		GameObject bType = null;
		//根据类型判断克隆的新GameObject
		GameObject element = null;
		switch (elementType) {
			case Config.FLOOR:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/road" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/road" , Config.FLOOR);				
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.FLOOR);
			break;
			case Config.ICE_TRAP_SWICTH:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/icePitfall" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/icePitfall", Config.ICE_TRAP_SWICTH);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.ICE_TRAP_SWICTH);
			break;
			case Config.LIGHT_TRAP_SWICTH:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/lightPitfall" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/lightPitfall", Config.LIGHT_TRAP_SWICTH);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.LIGHT_TRAP_SWICTH);
			break;
			case Config.FIRE_TRAP_SWICTH:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/firePitfall" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/firePitfall", Config.FIRE_TRAP_SWICTH);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.FIRE_TRAP_SWICTH);
			break;
			case Config.DARK_TRAP_SWICTH:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/darkPitfall" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/darkPitfall" , Config.DARK_TRAP_SWICTH);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.DARK_TRAP_SWICTH);
			break;
			case Config.WALL_SIDE:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/sideLine" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/sideLine", Config.WALL_SIDE);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.WALL_SIDE);
			break;
			case Config.WATER_ROAD:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/water" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/water", Config.WATER_ROAD);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.WATER_ROAD);
			break;
			case Config.WALL:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/side" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/side", Config.WALL);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.WALL);
			break;
			case Config.BOX:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/box" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/box", Config.BOX);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.BOX);
			break;
			case Config.LEVELUP:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/door", Config.LEVELUP);				
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.LEVELUP);
			break;
			case Config.MAGIC_FRAGMENT:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/cystal", Config.MAGIC_FRAGMENT);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.MAGIC_FRAGMENT);
			break;
			case Config.TREE:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/tree" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/tree", Config.TREE);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.TREE);
			break;
			case Config.STORE:
			//创建特定的GameObject
			bType = Resource.GetGameObject( Config.currentWorld != 5 ? "GameResource/World" + Config.currentWorld + "/store" : "GameResource/World" + ( Config.currentLevel + 1 ) + "/store", Config.STORE);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.STORE);
			break;
			case Config.ICE_TRAP:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/snow_trap", Config.ICE_TRAP);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.ICE_TRAP);
			break;
			case Config.FIRE_TRAP:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/fire_trap", Config.FIRE_TRAP);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.FIRE_TRAP);
			break;
			case Config.LIGHT_TRAP:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/light_trap", Config.LIGHT_TRAP);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.LIGHT_TRAP);
			break;
			case Config.DARK_TRAP:
			//创建特定的GameObject
			bType = Resource.GetGameObject("GameResource/dark_trap", Config.DARK_TRAP);		
			element = Instantiate(bType, postion, bType.transform.rotation) as GameObject;
			LocalCache.AddCacheGameObject(element, Config.DARK_TRAP);
			break;
			
		}
		
		// Stays null when the type matched no case.
		return element;
	}
	
	/**
	 * 重set遍历工厂，如果已经达到最大使用数量，则进行new生成
	 */
	private GameObject CreateGameObject(Vector3 postion, int elementType) {
		// Reuses a pooled clone of this type when LocalCache has one.
		GameObject element = null;
		element = LocalCache.GetCloneGameObject(elementType);

		// A null result means no clone was available. A new instance is built, and its instance id
		// is marked as used so that later requests for this type do not hand it out again.
		if (element == null) {
			element  = CreateElement(postion, elementType);
			LocalCache.SetGameObjectIsUsed(element.GetInstanceID(), true);
		} else {
			//change element's position props
			element.transform.position = postion;
		}
		
		return element;
	}


	/// <summary>
	/// Returns 0 or 1, because the integer overload of Random.Range excludes its upper bound.
	/// </summary>
	private int GetWaterRoad() {
		return Random.Range(0, 2);
	}


	/// <summary>
	/// Level n selects the grid pair named Level(n+1). Levels 0 to 14 come from MapWorldOne, 15 to
	/// 29 from MapWorldTwo, 30 to 44 from MapWorldThree, and 45 to 60 from MapWorldFour. For
	/// example, level 20 gives Level21. Any other level leaves both arrays unchanged. The fields
	/// end up holding the static arrays themselves, so writes made through them change the shared
	/// grid.
	/// </summary>
	void LoadMap(int level) {
		switch (level) {
			case 0:
				map_layer_1 = MapWorldOne.Level1_layer1;
				map_layer_2 = MapWorldOne.Level1_layer2;
				break;
			case 1:
				map_layer_1 = MapWorldOne.Level2_layer1;
				map_layer_2 = MapWorldOne.Level2_layer2;
				break;
			case 2:
				map_layer_1 = MapWorldOne.Level3_layer1;
				map_layer_2 = MapWorldOne.Level3_layer2;
				break;
			case 3:
				map_layer_1 = MapWorldOne.Level4_layer1;
				map_layer_2 = MapWorldOne.Level4_layer2;
				break;
			case 4:
				map_layer_1 = MapWorldOne.Level5_layer1;
				map_layer_2 = MapWorldOne.Level5_layer2;
				break;
			case 5:
				map_layer_1 = MapWorldOne.Level6_layer1;
				map_layer_2 = MapWorldOne.Level6_layer2;
				break;
			case 6:
				map_layer_1 = MapWorldOne.Level7_layer1;
				map_layer_2 = MapWorldOne.Level7_layer2;
				break;
			case 7:
				map_layer_1 = MapWorldOne.Level8_layer1;
				map_layer_2 = MapWorldOne.Level8_layer2;
				break;
			case 8:
				map_layer_1 = MapWorldOne.Level9_layer1;
				map_layer_2 = MapWorldOne.Level9_layer2;
				break;
			case 9:
				map_layer_1 = MapWorldOne.Level10_layer1;
				map_layer_2 = MapWorldOne.Level10_layer2;
				break;
			case 10:
				map_layer_1 = MapWorldOne.Level11_layer1;
				map_layer_2 = MapWorldOne.Level11_layer2;
				break;
			case 11:
				map_layer_1 = MapWorldOne.Level12_layer1;
				map_layer_2 = MapWorldOne.Level12_layer2;
				break;
			case 12:
				map_layer_1 = MapWorldOne.Level13_layer1;
				map_layer_2 = MapWorldOne.Level13_layer2;
				break;
			case 13:
				map_layer_1 = MapWorldOne.Level14_layer1;
				map_layer_2 = MapWorldOne.Level14_layer2;
				break;
			case 14:
				map_layer_1 = MapWorldOne.Level15_layer1;
				map_layer_2 = MapWorldOne.Level15_layer2;
				break;
			case 15:
				map_layer_1 = MapWorldTwo.Level16_layer1;
				map_layer_2 = MapWorldTwo.Level16_layer2;
				break;
			case 16:
				map_layer_1 = MapWorldTwo.Level17_layer1;
				map_layer_2 = MapWorldTwo.Level17_layer2;
				break;
			case 17:
				map_layer_1 = MapWorldTwo.Level18_layer1;
				map_layer_2 = MapWorldTwo.Level18_layer2;
				break;
			case 18:
				map_layer_1 = MapWorldTwo.Level19_layer1;
				map_layer_2 = MapWorldTwo.Level19_layer2;
				break;
			case 19:
				map_layer_1 = MapWorldTwo.Level20_layer1;
				map_layer_2 = MapWorldTwo.Level20_layer2;
				break;
			case 20:
				map_layer_1 = MapWorldTwo.Level21_layer1;
				map_layer_2 = MapWorldTwo.Level21_layer2;
				break;
			case 21:
				map_layer_1 = MapWorldTwo.Level22_layer1;
				map_layer_2 = MapWorldTwo.Level22_layer2;
				break;
			case 22:
				map_layer_1 = MapWorldTwo.Level23_layer1;
				map_layer_2 = MapWorldTwo.Level23_layer2;
				break;
			case 23:
				map_layer_1 = MapWorldTwo.Level24_layer1;
				map_layer_2 = MapWorldTwo.Level24_layer2;
				break;
			case 24:
				map_layer_1 = MapWorldTwo.Level25_layer1;
				map_layer_2 = MapWorldTwo.Level25_layer2;
				break;
			case 25:
				map_layer_1 = MapWorldTwo.Level26_layer1;
				map_layer_2 = MapWorldTwo.Level26_layer2;
				break;
			case 26:
				map_layer_1 = MapWorldTwo.Level27_layer1;
				map_layer_2 = MapWorldTwo.Level27_layer2;
				break;
			case 27:
				map_layer_1 = MapWorldTwo.Level28_layer1;
				map_layer_2 = MapWorldTwo.Level28_layer2;
				break;
			case 28:
				map_layer_1 = MapWorldTwo.Level29_layer1;
				map_layer_2 = MapWorldTwo.Level29_layer2;
				break;
			case 29:
				map_layer_1 = MapWorldTwo.Level30_layer1;
				map_layer_2 = MapWorldTwo.Level30_layer2;
				break;
			case 30:
				map_layer_1 = MapWorldThree.Level31_layer1;
				map_layer_2 = MapWorldThree.Level31_layer2;
				break;
			case 31:
				map_layer_1 = MapWorldThree.Level32_layer1;
				map_layer_2 = MapWorldThree.Level32_layer2;
				break;
			case 32:
				map_layer_1 = MapWorldThree.Level33_layer1;
				map_layer_2 = MapWorldThree.Level33_layer2;
				break;
			case 33:
				map_layer_1 = MapWorldThree.Level34_layer1;
				map_layer_2 = MapWorldThree.Level34_layer2;
				break;
			case 34:
				map_layer_1 = MapWorldThree.Level35_layer1;
				map_layer_2 = MapWorldThree.Level35_layer2;
				break;
			case 35:
				map_layer_1 = MapWorldThree.Level36_layer1;
				map_layer_2 = MapWorldThree.Level36_layer2;
				break;
			case 36:
				map_layer_1 = MapWorldThree.Level37_layer1;
				map_layer_2 = MapWorldThree.Level37_layer2;
				break;
			case 37:
				map_layer_1 = MapWorldThree.Level38_layer1;
				map_layer_2 = MapWorldThree.Level38_layer2;
				break;
			case 38:
				map_layer_1 = MapWorldThree.Level39_layer1;
				map_layer_2 = MapWorldThree.Level39_layer2;
				break;
			case 39:
				map_layer_1 = MapWorldThree.Level40_layer1;
				map_layer_2 = MapWorldThree.Level40_layer2;
				break;
			case 40:
				map_layer_1 = MapWorldThree.Level41_layer1;
				map_layer_2 = MapWorldThree.Level41_layer2;
				break;
			case 41:
				map_layer_1 = MapWorldThree.Level42_layer1;
				map_layer_2 = MapWorldThree.Level42_layer2;
				break;
			case 42:
				map_layer_1 = MapWorldThree.Level43_layer1;
				map_layer_2 = MapWorldThree.Level43_layer2;
				break;
			case 43:
				map_layer_1 = MapWorldThree.Level44_layer1;
				map_layer_2 = MapWorldThree.Level44_layer2;
				break;
			case 44:
				map_layer_1 = MapWorldThree.Level45_layer1;
				map_layer_2 = MapWorldThree.Level45_layer2;
				break;
			case 45:
				map_layer_1 = MapWorldFour.Level46_layer1;
				map_layer_2 = MapWorldFour.Level46_layer2;
				break;
			case 46:
				map_layer_1 = MapWorldFour.Level47_layer1;
				map_layer_2 = MapWorldFour.Level47_layer2;
				break;
			case 47:
				map_layer_1 = MapWorldFour.Level48_layer1;
				map_layer_2 = MapWorldFour.Level48_layer2;
				break;
			case 48:
				map_layer_1 = MapWorldFour.Level49_layer1;
				map_layer_2 = MapWorldFour.Level49_layer2;
				break;
			case 49:
				map_layer_1 = MapWorldFour.Level50_layer1;
				map_layer_2 = MapWorldFour.Level50_layer2;
				break;
			case 50:
				map_layer_1 = MapWorldFour.Level51_layer1;
				map_layer_2 = MapWorldFour.Level51_layer2;
				break;
			case 51:
				map_layer_1 = MapWorldFour.Level52_layer1;
				map_layer_2 = MapWorldFour.Level52_layer2;
				break;
			case 52:
				map_layer_1 = MapWorldFour.Level53_layer1;
				map_layer_2 = MapWorldFour.Level53_layer2;
				break;
			case 53:
				map_layer_1 = MapWorldFour.Level54_layer1;
				map_layer_2 = MapWorldFour.Level54_layer2;
				break;
			case 54:
				map_layer_1 = MapWorldFour.Level55_layer1;
				map_layer_2 = MapWorldFour.Level55_layer2;
				break;
			case 55:
				map_layer_1 = MapWorldFour.Level56_layer1;
				map_layer_2 = MapWorldFour.Level56_layer2;
				break;
			case 56:
				map_layer_1 = MapWorldFour.Level57_layer1;
				map_layer_2 = MapWorldFour.Level57_layer2;
				break;
			case 57:
				map_layer_1 = MapWorldFour.Level58_layer1;
				map_layer_2 = MapWorldFour.Level58_layer2;
				break;
			case 58:
				map_layer_1 = MapWorldFour.Level59_layer1;
				map_layer_2 = MapWorldFour.Level59_layer2;
				break;
			case 59:
				map_layer_1 = MapWorldFour.Level60_layer1;
				map_layer_2 = MapWorldFour.Level60_layer2;
				break;
			case 60:
				map_layer_1 = MapWorldFour.Level61_layer1;
				map_layer_2 = MapWorldFour.Level61_layer2;
				break;
		}
    }

	/// <summary>
	/// Loads the four world 5 grid pairs for levels 0 to 3. Any other level leaves the arrays
	/// unchanged.
	/// </summary>
	void LoadBloodMap(int level) {
		switch (level) {
			case 0:
				map_layer_1 = MapWorldBlood.Blood_World_one_Layer1;
				map_layer_2 = MapWorldBlood.Blood_World_one_Layer2;
				break;
			case 1:
				map_layer_1 = MapWorldBlood.Blood_World_two_Layer1;
				map_layer_2 = MapWorldBlood.Blood_World_two_Layer2;
				break;
			case 2:
				map_layer_1 = MapWorldBlood.Blood_World_three_Layer1;
				map_layer_2 = MapWorldBlood.Blood_World_three_Layer2;
				break;
			case 3:
				map_layer_1 = MapWorldBlood.Blood_World_four_Layer1;
				map_layer_2 = MapWorldBlood.Blood_World_four_Layer2;
				break;
		}
	}


	/// <summary>
	/// Layer 0 returns the ground layer, and any other value returns the object layer. The array
	/// reference is returned directly, and it is null if InitMap has not run.
	/// </summary>
	public int[,] GetCurrentLevelMap ( int layer ) {
		return ( layer == 0 ? map_layer_1 : map_layer_2 );
	}
}
