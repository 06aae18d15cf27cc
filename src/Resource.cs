/*
 * Loads each prefab from Resources once per objectType and caches it in LocalCache, so later calls
 * with that type reuse it.
 */
using UnityEngine;

public class Resource {

	public static GameObject GetGameObject(string path, int objectType) {
		GameObject go = null;

		go = LocalCache.GetGameObject (objectType);
		if (go == null) {
			go = Resources.Load(path) as GameObject;

			LocalCache.AddGameObjectCache (objectType, go);
		}

		return go;
	}

	public static Object[] LoadResource(string path){
		Object[] uiObjs = Resources.LoadAll(path);
		return uiObjs;
	}
}
