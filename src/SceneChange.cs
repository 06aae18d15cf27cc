/*
 * On its first Update, picks the target scene from Config.sceneStatus and resets caches and level
 * state as that status requires. It then unloads unused assets and starts loading the scene
 * asynchronously, while OnGUI covers the screen with a loading image. isFirst keeps this setup
 * from running more than once.
 */
using UnityEngine;
using System.Collections;

public class SceneChange : MonoBehaviour
{
	
	private Texture2D waitBg;
	private Rect waitBgRect;

	private string sceneName;
	private bool isFirst;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isFirst) {
			// 加载图片
			if (waitBg == null) {
				
				waitBg = Resources.Load ("Textures/Tip/loading") as Texture2D;
			}
			
			// 判断进入什么场景
			switch (Config.sceneStatus) {
				
			// Status 0 goes straight to the play scene with no reset.
			case 0:
				sceneName = "GamePlayScene";
				break;
			// Status 1 returns to the main scene, choosing world select or the home page from
			// Config.backScene, and drops the factory instance and all LocalCache data.
			case 1:
				
				sceneName = "GameMainScene";
				switch (Config.backScene) {
				case 0:
					Config.currentMode = GameMode.SelectWorld;
					break;
				case 1:
					Config.currentMode = GameMode.HomePage;
					break;
				}
				
				// 删除相关的缓存
				ComponentFactory.instance = null;
				// 清掉之前添加到集合中的数据
				LocalCache.ClearMonsterVectorArray ();
				LocalCache.ClearPersonAndMasterPostion ();
				LocalCache.ClearPostionCache ();
				LocalCache.ClearCloneCache ();
				LocalCache.ClearCache ();
				LocalCache.MissionCompleted ();
				break;
			// Status 2 reloads the play scene after the same reset, requests a new floor and
			// advances both the level and the world by one.
			case 2:
				sceneName = "GamePlayScene";
				
				ComponentFactory.instance = null;
				// 清掉之前添加到集合中的数据
				LocalCache.ClearMonsterVectorArray ();
				LocalCache.ClearPersonAndMasterPostion ();
				LocalCache.ClearPostionCache ();
				LocalCache.ClearCloneCache ();
				LocalCache.ClearCache ();
				LocalCache.MissionCompleted ();
				Config.isAutoFloor=true;
				// 升级
				Config.currentLevel++;
				Config.currentWorld++;
				break;
			// Status 3 matches status 2 but advances only the level.
			case 3:
				
				sceneName = "GamePlayScene";
				// 删除相关的缓存
				ComponentFactory.instance = null;
				// 清掉之前添加到集合中的数据
				LocalCache.ClearMonsterVectorArray ();
				LocalCache.ClearPersonAndMasterPostion ();
				LocalCache.ClearPostionCache ();
				LocalCache.ClearCloneCache ();
				LocalCache.ClearCache ();
				LocalCache.MissionCompleted ();
				Config.isAutoFloor=true;
				Config.currentLevel++;
				break;
			}
			// 设置图片显示矩形
			waitBgRect = new Rect (0, 0, Screen.width , Screen.height );
			// 清楚无用的资源
			Resources.UnloadUnusedAssets ();
			StartCoroutine (loadeScene ());
			isFirst=true;
		}
	}

	private void OnGUI(){
		
		GUI.DrawTexture (waitBgRect, waitBg);
	
	}

	IEnumerator loadeScene ()
	{
		// Yielding the operation resumes the coroutine once the load completes.
		AsyncOperation async = Application.LoadLevelAsync (sceneName);
		yield return async;
	}
	
}
