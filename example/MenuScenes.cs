// The menu scenes: GameMainScene (home page and the other menus, the world models) and
// WaitScene (the loading screen that routes by Config.sceneStatus).
using UnityEngine;

public static partial class Host
{
	// Where the world-select camera rests: all five world models are in view.
	public static readonly Vector3 worldCameraPosition = new Vector3(-3018, 70, -45);

	static void MainScene()
	{
		GameObject cam = Obj("Main Camera", "MainCamera", typeof(Camera), typeof(GUISelectWorld));
		cam.transform.position = worldCameraPosition;
		cam.transform.LookAt(new Vector3(-3018, 4, 12));
		Obj("GUI", null, typeof(GUIHomePage), typeof(GUISelectLevel), typeof(GUIItem), typeof(GUIShop), typeof(GUIStorage), typeof(GUIHighScore));
		Obj("TaskSystem", "TaskSystem", typeof(TaskSystem));
		SoundObjects();
	}

	static void WaitScene()
	{
		Obj("SceneChange", null, typeof(SceneChange));
		Obj("TaskSystem", "TaskSystem", typeof(TaskSystem));
	}

	// The sound manager with its two sources: music and one-shots, steps and attacks.
	static GameObject SoundObjects()
	{
		GameObject sm = new GameObject("SoundManager");
		sm.tag = "SoundManager";
		GameObject level = Child(sm, "level1", null, typeof(AudioSource));
		GameObject walk = Child(sm, "walk", null, typeof(AudioSource));
		SoundManager s = sm.AddComponent<SoundManager>();
		s.level1Obj = level;
		s.walkObj = walk;
		return sm;
	}

	static void MenuPrefabs()
	{
		GameObject bg = Prefab("SelectWorld/SelectWorldBg", "SelectWorldBg", null, typeof(MeshRenderer));
		bg.transform.position = new Vector3(-3018, -5, 12);
		// The five world models, where GUISelectWorld puts them when tapped, each with a box to hit.
		Vector3[] at = {
			new Vector3(-3045.686f, 3.46f, 14.25377f), new Vector3(-3027.327f, 4.81f, 3.313004f), new Vector3(-3018.28f, 4.18f, 22.7513f),
			new Vector3(-3011f, 5.49f, 2.535899f), new Vector3(-2990.051f, 6.699999f, 19.22487f) };
		for (int i = 0; i < 5; i++)
		{
			GameObject w = Prefab("SelectWorld/world" + (i + 1), "world" + (i + 1), null, typeof(MeshRenderer), typeof(Animation), typeof(WorldSelectAnim));
			w.transform.position = at[i];
			w.GetComponent<WorldSelectAnim>().postionY = 0.01f;
			Box(w, new Vector3(8, 8, 8), false);
		}
	}
}
