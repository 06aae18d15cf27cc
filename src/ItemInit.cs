/*
 * Spawns key pieces onto random free floor cells of the current level at a fixed interval, or
 * runes instead when the current world is 5. Spawning only happens in MainPlay mode. The first
 * MainPlay frame loads two map layers, and later frames call ItemLoad once the interval has
 * passed. KeyName cycles the key colour through a counter stored in GameData.
 */
using UnityEngine;

public class ItemInit : MonoBehaviour {
	private GameObject magicKey=null;
	private GameObject  magicRune=null;

	#region 物品组件的初始化
	private int[,] map_layer1=null;
	private int[,] map_layer2=null;
	#endregion

	#region　物品刷新的参数
	private float keyRefreshTime = 240;
	private float runeRefreshTime = 60;
	private bool itemLoad=false;
	private float itemPostionY=3.5f;
	private float invTime=0;
	private bool isFirst=true;
	#endregion

	void Start () {
		// The stored XingyunBili factor defaults to 1. For example, a factor of 0.5 turns the 240
		// s key interval into 120 s and the 60 s rune interval into 30 s.
		keyRefreshTime = keyRefreshTime * GameData.GetFloat (GameKey.XingyunBili.ToString (), 1f);
		runeRefreshTime = runeRefreshTime * GameData.GetFloat (GameKey.XingyunBili.ToString (), 1f);
	}
	
	void Update () {
		if (Config.currentMode == GameMode.MainPlay) {
			// The layers must be loaded before ItemLoad indexes them. Because invTime starts at 0,
			// the first item appears once Time.time passes the interval counted from game start,
			// not from the first MainPlay frame.
			if (isFirst) {
				loadLevel ();
				isFirst = false;
			}else{
				if (Config.currentWorld != 5) {
					if (Time.time - invTime > keyRefreshTime) {
						invTime = Time.time;
						ItemLoad ();
					}
				} else {
					if (Time.time - invTime > runeRefreshTime) {
						invTime = Time.time;
						ItemLoad ();
					}
				} 
			}
		}
	}

	void loadLevel(){
		map_layer1=ComponentFactory.mapInit.GetCurrentLevelMap(0);
		map_layer2=ComponentFactory.mapInit.GetCurrentLevelMap(1);
	}

	void ItemLoad(){
		if (Config.currentWorld != 5) {
			// Random.Range with ints excludes its upper bound, so x and z fall in 1..13 and cells
			// 0 and 14 are never chosen.
			int x = Random.Range (1, 14);
			int z = Random.Range (1, 14);
			// A cell is used only when layer 1 is FLOOR and layer 2 is 0. Otherwise ItemLoad calls
			// itself again with fresh random coordinates until one fits.
			if (map_layer1 [x, z] == Config.FLOOR && map_layer1 [x, z] != Config.WATER_ROAD && map_layer2 [x, z] == 0 && map_layer2[x,z] != Config.WALL_SIDE && map_layer2[x,z] != Config.TREE && map_layer2[x,z] != Config.STORE && map_layer2[x,z] != Config.BOX) {
				// The row x becomes world z and the column z becomes world x, with 10 units per
				// cell. For example, cell (2,5) becomes position (50, 3.5, 20).
				Vector3 posKey = new Vector3 (z * 10, itemPostionY, x * 10);
				magicKey = Resources.Load ("GameResource/Item/" + KeyName ()) as GameObject;
				Instantiate (magicKey, posKey, magicKey.transform.rotation);
				invTime = Time.time;
			} else {
				ItemLoad ();
			}
		} else {

			int x = Random.Range (1, 14);
			int z = Random.Range (1, 14);
			// In the rune branch a rejected cell spawns nothing. Update has already reset invTime,
			// so the next attempt waits a full interval.
			if (map_layer1 [x, z] == Config.FLOOR && map_layer1 [x, z] != Config.WATER_ROAD && map_layer2 [x, z] == 0 && map_layer2[x,z] != Config.WALL_SIDE && map_layer2[x,z] != Config.TREE && map_layer2[x,z] != Config.STORE && map_layer2[x,z] != Config.BOX) {
				Vector3 posKey = new Vector3 (z * 10, itemPostionY, x * 10);
				magicRune = Resources.Load ("GameResource/Item/rune") as GameObject;
				Instantiate (magicRune, posKey, magicRune.transform.rotation);
				invTime = Time.time;
			} 
		}
	}

	string KeyName(){
		int  keyIndex =0;
		string keyName = "KeyPiecesRed";
		// The stored index is read, the matching colour is chosen, and the next index is written
		// back, giving the cycle 0→1→2→3→0. A stored value outside 0..3 yields KeyPiecesRed and is
		// written back unchanged.
		keyIndex=GameData.GetInt (GameKey.keyValue.ToString ());
		switch (keyIndex) {
		   case 0:
			 keyName="KeyPiecesRed";
			 keyIndex++;
			 break;
		   case 1:
			 keyName="KeyPiecesBlue";
			 keyIndex++;
			 break;
		   case 2:
			keyName="KeyPiecesWhite";
			keyIndex++;
			break;
		   case 3:
			keyName="KeyPiecesYellow";
			 keyIndex=0;
			 break;
		}

		GameData.SetInt (GameKey.keyValue.ToString (), keyIndex);

		return keyName;
	}
}
