/*
 * Looks up components on tagged scene objects once and keeps them in static fields for any caller.
 * The first call to GetInstance fills them, and later calls do nothing while instance is set. The
 * MainCamera, Map and SoundManager objects are read only when they are found.
 */
using UnityEngine;

public class ComponentFactory {
	public static ComponentFactory instance;

	public static InputManager inputManager;
	public static TaskSystem taskSystem;
	public static MapInit mapInit;
	public static SoundManager soundManager;
	
	public static void GetInstance() {
		// Only the first call fills the fields, so after a scene change they still point at the
		// earlier objects until instance is cleared.
		if (instance == null) {
			instance = new ComponentFactory();
			if (GameObject.FindGameObjectWithTag("MainCamera") != null) {
				inputManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<InputManager>();
			}
			taskSystem = GameObject.FindGameObjectWithTag("TaskSystem").GetComponent<TaskSystem>();

			if (GameObject.FindGameObjectWithTag(ElementTag.Map.ToString()) != null) {
				mapInit = GameObject.FindGameObjectWithTag(ElementTag.Map.ToString()).GetComponent<MapInit>();
			}
			
			if (GameObject.FindGameObjectWithTag(ElementTag.SoundManager.ToString()) != null) {
				soundManager = GameObject.FindGameObjectWithTag(ElementTag.SoundManager.ToString()).GetComponent<SoundManager>();
			}
		}
	}
}
