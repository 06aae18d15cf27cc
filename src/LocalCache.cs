/*
 * Holds static caches shared by the whole game, so their contents outlive any one scene until a
 * Clear method runs. Objects are kept by integer id and by position string. A pool of reusable
 * clones is keyed by instance ID, each entry carrying an in-use flag and an element type.
 * Positions are kept for the person, the boss and two monster lists. Pool entries are claimed by
 * GetCloneGameObject and released by SetGameObjectIsUsed(false) or MissionCompleted, which park
 * them off-map.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地缓存类
/// </summary>
public class LocalCache {

	private static  Dictionary<int,GameObject> gameObjectCache=new Dictionary<int,GameObject>();
	private static   Dictionary<int, GameCloneConfig> gameCloneObjectCache=new Dictionary<int,GameCloneConfig>();
	private static  Dictionary<string,GameObject> gamePostionCache=new Dictionary<string,GameObject> ();
    private static Vector3 personVector;
	private static Vector3 bossVector;
	private static List<Vector3> monsterVector=new List<Vector3>();
	private static List<Vector3> long_monsterVector = new List<Vector3>();

	/// <summary>
	/// 增加物体缓存
	/// </summary>
	/// <param name="objId">Object identifier.</param>
	/// <param name="gameObject">Game object.</param>
	public  static  void  AddGameObjectCache(int objId,GameObject gameObject){
		// Dictionary.Add throws ArgumentException on a duplicate key, so each id can be added only
		// once until ClearCache runs.
		gameObjectCache.Add (objId,gameObject);
	}

	public static void AddGamePostionCache(string postion,GameObject gameObject){
		// As with ids, adding a position string a second time throws. AddObject is the variant
		// that skips occupied positions.
		gamePostionCache.Add (postion,gameObject);
	}

	public  static void AddCacheGameObject(GameObject obj,int element){
		// The entry is keyed by the object's instance ID and starts marked as in use.
		gameCloneObjectCache.Add (obj.GetInstanceID(),new GameCloneConfig (obj, true, element));
	}

	/// <summary>
	/// Pool record: isUsed is true while the object is handed out, and objectType is the element
	/// code that GetCloneGameObject matches on.
	/// </summary>
	public  class  GameCloneConfig{
		public GameObject gameObject;
		public bool isUsed;
		public int objectType;

		public GameCloneConfig(GameObject gameObject,bool isUsed,int objectType){
			this.gameObject=gameObject;
			this.isUsed=isUsed;
			this.objectType=objectType;
		}
	}

	public static void AddmonsterCache(int i,Vector3 mostionPostion){
		// List.Insert shifts later entries up by one and throws ArgumentOutOfRangeException unless
		// i lies between 0 and the current count.
		monsterVector.Insert (i,mostionPostion);
	}

	public static void AddLongMonsterCache(int i,Vector3 longMostionPostion){
		long_monsterVector.Insert (i, longMostionPostion);
	}

	public static void AddPerson(Vector3 vector){
		personVector=vector;
	}
	public  static  Vector3 GetPersonVector(){
		return personVector;
	}

	public static void AddBossPerson(Vector3 vector){
		bossVector=vector;
	}

	public  static  Vector3 GetBossVector(){
		return bossVector;
	}

	public static Vector3 GetMonsterObject(int index){
		// index must be below GetMonsterCount(), or the list indexer throws.
		return monsterVector [index];
	}
	public static int GetMonsterCount(){
		return monsterVector.Count;
	}

	public static Vector3 GetLongMonsterObject(int index){
		return long_monsterVector [index];
	}

	public static int GetLongMonsterCount(){
		return long_monsterVector.Count;
	}


	//获取相同的对象
	public static GameObject GetCloneGameObject(int objectType){
		
		GameObject gameObject=null;
		
		// Performs a linear scan that returns the first unused entry of the requested type in
		// dictionary enumeration order and marks it used. It returns null when no free entry
		// exists.
		foreach(KeyValuePair<int,GameCloneConfig> kvp in gameCloneObjectCache){
            if(kvp.Value.objectType==objectType && !kvp.Value.isUsed){
			   gameObject=kvp.Value.gameObject;
			   //配置该对象状态　
			   SetGameObjectIsUsed(gameObject.GetInstanceID(),true);
			   break;
			}
		}
		return  gameObject;
	}

	public static int GetCloneCacheCount(){
		return gameCloneObjectCache.Count;
	}

	/// <summary>
	/// 得到游戏物体
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="objId">Object identifier.</param>
	public  static GameObject GetGameObject(int objId){
	   GameObject gameObject=null;
		if(gameObjectCache.ContainsKey (objId)){
			gameObject=gameObjectCache[objId];
		}  
		return  gameObject;
	}

	public static GameObject GetPostionObject(string position){
		GameObject gameObject=null;
		if (gamePostionCache.ContainsKey (position)) {
			gameObject=gamePostionCache[position];
		}
		return gameObject;
	}

	public static void FindAll(){
		foreach(KeyValuePair<string,GameObject> kvp in gamePostionCache){
			Debug.Log("key: "+kvp.Key+"   Object: "+kvp.Value);		
		}
	}

	//清除缓存中的某个对象
	public static void RemoveObject(string position){

		if (gamePostionCache.ContainsKey (position)) {
			gamePostionCache.Remove (position);		
		}
	}

	//清除缓存中某个可再实例化物体
	public static void RemoveCloneObject(string position){

		if (gamePostionCache.ContainsKey (position)) {

			// Only the pool entry is removed; the position entry stays until RemoveObject is
			// called for the same key.
			gameCloneObjectCache.Remove(gamePostionCache[position].gameObject.GetInstanceID());
		}
	}
	
	/// <summary>
	/// An occupied position is left unchanged. A new Box or Stone is also entered into the pool as
	/// in use, with type Config.BOX or Config.STORE respectively.
	/// </summary>
	public static void AddObject(string position,GameObject obj){
		//如果此位置没有物体存在
		if (!gamePostionCache.ContainsKey (position)) {
			gamePostionCache.Add(position,obj);
			if(obj.tag==ElementTag.Box.ToString()){
				gameCloneObjectCache.Add (gamePostionCache[position].gameObject.GetInstanceID(),new GameCloneConfig (obj, true, Config.BOX));
			}else if(obj.tag==ElementTag.Stone.ToString()){
				gameCloneObjectCache.Add (gamePostionCache[position].gameObject.GetInstanceID(),new GameCloneConfig (obj, true, Config.STORE));
			}
		}
	}
	//清除游戏物体的缓存．
	public static void  ClearCache(){
		gameObjectCache.Clear ();
	}

	public static void ClearCloneCache(){
		gameCloneObjectCache.Clear ();
	}

	public static void ClearPostionCache(){
		gamePostionCache.Clear ();
	}

	//清除保存怪物数组上的下标。
	public static  void  ClearMonsterVectorArray(){
		// Only the Config indices are reset here; ClearPersonAndMasterPostion empties the lists
		// themselves.
		Config.masterIndex = 0;
		Config.longMonsterIndex = 0;
	}

	//清除人物以及怪物的站位
	public static  void ClearPersonAndMasterPostion(){
		monsterVector.Clear ();
		long_monsterVector.Clear ();
	}
	//当过关时。将所有的资源释放
	public static  void  MissionCompleted(){
		// Releases every pool entry through SetGameObjectIsUsed, so each one is also moved
		// off-map.
		foreach(KeyValuePair<int,GameCloneConfig> kvp in gameCloneObjectCache){
			SetGameObjectIsUsed(kvp.Value.gameObject.GetInstanceID(),false);
		}

	}

	//判断克隆对象是否被使用
	public  static bool   IsUsed(int gameObjectID){
		if (gameCloneObjectCache.ContainsKey (gameObjectID)) {
			return gameCloneObjectCache[gameObjectID].isUsed;		
		}
		return  false;
	}

	/// <summary>
	/// Unknown IDs are ignored. Claiming (true) changes only the flag, so the caller must position
	/// the object itself. Releasing (false) also turns a box or stone collider into a trigger and
	/// moves the object to (0, 0, -200).
	/// </summary>
	public static  void  SetGameObjectIsUsed(int gameObjectID,bool isUsed){
		if (gameCloneObjectCache.ContainsKey (gameObjectID)) {
			gameCloneObjectCache[gameObjectID].isUsed=isUsed;
			//此时是释放值对象
			if(isUsed==false){
				if(gameCloneObjectCache[gameObjectID].gameObject.tag==ElementTag.Box.ToString() ||gameCloneObjectCache[gameObjectID].gameObject.tag==ElementTag.Stone.ToString()){
					gameCloneObjectCache[gameObjectID].gameObject.GetComponent<BoxCollider>().isTrigger=true;
				}
				gameCloneObjectCache[gameObjectID].gameObject.transform.position=new Vector3(0,0,-200);
			}
		}
	}
}
