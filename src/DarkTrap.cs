/*
 * When a Person-tagged collider enters, tells the input manager, makes the main camera render only
 * the Role layer, turns off the 2D camera and locks 2D map mode. It then schedules
 * CameraEverything to release the lock after a delay.
 */
using UnityEngine;

public class DarkTrap : MonoBehaviour
{

	// Use this for initialization
	private Camera mainCamera;
	private Camera camera2D;
	void Start ()
	{
		mainCamera = GameObject.FindGameObjectWithTag (ElementTag.MainCamera.ToString ()).GetComponent<Camera> ();
		camera2D = GameObject.FindGameObjectWithTag (ElementTag.Camera2D.ToString ()).GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == ElementTag.Person.ToString ()) {

			ComponentFactory.inputManager.TrapTrigger();

			// Only the Role layer's bit is set in this mask.
			int cullingMask = 1 << LayerMask.NameToLayer ("Role");
			mainCamera.cullingMask = cullingMask;
			
			camera2D.enabled = false;
			Config.is2DMapLock = true;
			Config.is2DMap = false;
			// The delay is Config.darkTrapTime times the stored kangxingBili factor, which
			// defaults to 1 when no value is stored.
			Invoke ("CameraEverything", Config.darkTrapTime * GameData.GetFloat(GameKey.kangxingBili.ToString(),1));
		}
	}

	private void CameraEverything(){

		mainCamera.cullingMask = LayerMask.NameToLayer ("Everything");
		Config.is2DMapLock = false;

	}
}
