/*
 * Restarts levels and keeps persisted counters in GameData. startPlay and startPlayXuese zero the
 * crystal count and the Baoxiang counter, clear LocalCache and the trap list, and destroy the
 * player and monsters. They then restore the time scale, rebuild the map for Config.currentLevel
 * and reinitialise the input manager. The Xuese path also removes objects tagged Baoxiang, Rune
 * and 3DText, and calls InitXuese instead of Init. The item, collection, progress and gold helpers
 * each read a stored integer, adjust it and flush at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskSystem : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	
	}


	public void startPlay ()
	{
		
		Config.cystalCount = 0;
		Config.is2DMap = false;
		Config.is2DMapLock = false;
		// 清掉之前添加到集合中的数据
		LocalCache.ClearMonsterVectorArray ();
		LocalCache.ClearPersonAndMasterPostion ();
		LocalCache.ClearPostionCache ();
		LocalCache.MissionCompleted ();

		// The zero is flushed straight away so it is saved before the level restarts.
		GameData.SetInt(GameKey.Baoxiang.ToString(), 0);
		GameData.Flush();

		// clean the trap List
		Config.curTrapList.Clear();
		// destroy the role and monster
		DestoryPersonAndMonster ();
		// The time scale goes back to 1 before the map and input are rebuilt.
		Time.timeScale = 1;
		// init the map
		ComponentFactory.mapInit.InitMap (Config.currentLevel);
		// reset the item Cd
		ComponentFactory.inputManager.ItemCDRest();
		ComponentFactory.inputManager.ClearDirectionCount();
		ComponentFactory.inputManager.Init();
		// The level start time is taken only after the map and input are ready.
		Config.levelStartTime = Time.time;
	}


	public void startPlayXuese ()
	{

		Config.cystalCount = 0;
		// Unlike startPlay, this path leaves is2DMapLock as it is.
		Config.is2DMap = false;
		// 清掉之前添加到集合中的数据
		LocalCache.ClearMonsterVectorArray();
		LocalCache.ClearPersonAndMasterPostion();
		LocalCache.ClearPostionCache();
		LocalCache.MissionCompleted();
		
		GameData.SetInt(GameKey.Baoxiang.ToString(), 0);
		GameData.Flush();
		ClearAll3DModel ();

		// 清掉障碍物信息
		 
		Config.curTrapList.Clear();
		// destroy the role and monster
		DestoryPersonAndMonster();
		Time.timeScale = 1;
		// init the map
		ComponentFactory.mapInit.InitMap(Config.currentLevel);
		// reset the item Cd
		ComponentFactory.inputManager.ItemCDRest();
		ComponentFactory.inputManager.ClearDirectionCount();
		ComponentFactory.inputManager.InitXuese();
		Config.levelStartTime = Time.time;
	}


	/// <summary>
	/// Destroys every object carrying each of the three tags; if none are found, nothing happens.
	/// </summary>
	private void ClearAll3DModel(){
		
		// 清宝箱
		GameObject[] items = GameObject.FindGameObjectsWithTag(ElementTag.Baoxiang.ToString());
		if (items != null) {
			
			for (int i = 0; i < items.Length; i++) {
				
				DestroyObject(items[i]);
			}
		}
		// 清雪花
		GameObject[] runes = GameObject.FindGameObjectsWithTag (ElementTag.Rune.ToString ());
		if (runes != null) {
			
			for (int i = 0; i < runes.Length; i++) {
				
				DestroyObject(runes[i]);
			}
		}
		// 清文字
		GameObject[] texts = GameObject.FindGameObjectsWithTag("3DText");
		if (texts != null) {
			
			for (int i = 0; i < texts.Length; i++) {
				
				DestroyObject(texts[i]);
			}
		}
	}

	/// <summary>
	/// 重玩游戏
	/// </summary>
	public void Reset()
	{
		// Traps are reactivated here, before startPlay empties the list, so this order must be
		// kept.
		Config.isFollow = false;
		// 重新显示障碍物
		for (int i = 0; i < Config.curTrapList.Count; i++) {
			
			Config.curTrapList[i].SetActive(true);
		}

		startPlay();
	}

	/// <summary>
	/// 血色战场重玩
	/// </summary>
	public void ResetXuese ()
	{
		
		// On this path no traps are reactivated; startPlayXuese only empties the list.
		Config.isFollow = false;
		startPlayXuese ();

	}

	// destory the role and monster
	public void DestoryPersonAndMonster ()
	{

		// Only the first object with each of these single tags is destroyed, while every
		// Monster-tagged object is.
		DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Person.ToString ()));
		DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.chuansong.ToString()));
		DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.tongguan.ToString()));
		GameObject[] items = GameObject.FindGameObjectsWithTag (ElementTag.Monster.ToString ());
		for (int i = 0; i < items.Length; i++) {

			DestroyObject (items [i]);
		}

		// Each of the four boss tags is checked, and its first match is destroyed.
		if (GameObject.FindGameObjectWithTag (ElementTag.Boss1.ToString ()) != null) {
			DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Boss1.ToString ()));
		}

		if (GameObject.FindGameObjectWithTag (ElementTag.Boss2.ToString ()) != null) {
			DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Boss2.ToString ()));
		}

		if (GameObject.FindGameObjectWithTag (ElementTag.Boss3.ToString ()) != null) {
			DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Boss3.ToString ()));
		}

		if (GameObject.FindGameObjectWithTag (ElementTag.Boss4.ToString ()) != null) {
			DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Boss4.ToString ()));
		}

		Time.timeScale = 1;
	}

	// destory the role and monster
	public void DestoryObj ()
	{
		// Removes only the player and monsters, leaving the boss, chuansong and tongguan objects
		// in place.
		DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.Person.ToString ()));
		GameObject[] items = GameObject.FindGameObjectsWithTag (ElementTag.Monster.ToString ());
		for (int i = 0; i < items.Length; i++) {
			
			DestroyObject (items [i]);
		}
		
		Time.timeScale = 1;
	}

	/// <summary>
	/// 增加道具数量
	/// </summary>
	public void AddItem(ItemType currentItem,int count){
		// get the item count
		int itemCount = GameData.GetInt (currentItem.ToString(), 0);
		itemCount += count;

		// set the item count
		GameData.SetInt (currentItem.ToString (), itemCount);
		GameData.Flush ();
	}

	/// <summary>
	/// 减少道具的数量
	/// </summary>
	public void ReduceItem(ItemType currentItem,int count){
		// get the item count
		int itemCount = GameData.GetInt (currentItem.ToString(), 0);
		itemCount -= count;
		
		// The count is clamped at zero: with 3 stored, reducing by 5 saves 0 rather than -2.
		if(itemCount > 0){

			// set the item count
			GameData.SetInt (currentItem.ToString (), itemCount);
			GameData.Flush ();
		}else{// 赋值零

			// set the item count
			GameData.SetInt (currentItem.ToString (), 0);
			GameData.Flush ();
		}
	}

	/// <summary>
	/// 减少收藏数量
	/// </summary>
	public void ReduceCollection(string currentKey,int count){
		int collectionCount = GameData.GetInt (currentKey, 0);
		// Only a positive count is reduced, with no clamp, so 2 minus 5 stores -3.
		if (collectionCount > 0) {
			
			collectionCount -= count;

			GameData.SetInt(currentKey.ToString(), collectionCount);
			GameData.Flush();
		}
	}

	/// <summary>
	/// 增加收藏数量
	/// </summary>
	public void AddCollection(string currentKey,int count){
		int collectionCount = GameData.GetInt (currentKey, 0);
		collectionCount += count;

		GameData.SetInt (currentKey.ToString (), collectionCount);
		GameData.Flush ();
	}

	/// <summary>
	/// 增加进度
	/// </summary>
	public void AddProgress(GameKey currentKey,int count){
		// get the item count
		int progressCount = GameData.GetInt (currentKey.ToString(), 0);
		progressCount += count;
		
		// set the item count
		GameData.SetInt (currentKey.ToString (), progressCount);
		GameData.Flush ();
	}

	/// <summary>
	/// 增加游戏币
	/// </summary>
	public void AddGold(int gold){
		
		int currentGold = GameData.GetInt (GameKey.Gold.ToString (), 0);
		currentGold += gold;

		GameData.SetInt (GameKey.Gold.ToString (), currentGold);
		GameData.Flush ();
	}

	/// <summary>
	/// 减少游戏币
	/// </summary>
	public bool ReduceGold(int gold){
		
		// Returns false when the gold was spent and true when the balance was short; for example,
		// 100 stored and 30 asked leaves 70 and returns false.
		int currentGold = GameData.GetInt (GameKey.Gold.ToString (), 0);
		// 判断余额是否足够
		if (currentGold >= gold) {
			
			currentGold -= gold;
			
			GameData.SetInt (GameKey.Gold.ToString (), currentGold);
			GameData.Flush ();
			return false;
		} else {
			// 不够
			return true;
		}
	}
}
