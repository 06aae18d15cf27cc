/*
 * While Config.isTongguan is set, lifts this object 0.4 units roughly every 0.02 seconds. After
 * 3.5 seconds it ends the sequence and switches to Pass mode.
 */
using UnityEngine;

public class RoleAnim : MonoBehaviour
{
	private float gameTime;
	private float durationTime;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Config.isTongguan) {
			if (Time.time - gameTime > 0.02f) {
				
				gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z);
				gameTime = Time.time;
			}

			// 延时删除
			if (Time.time - durationTime > 3.5) {
				Config.isTongguan = false;
				DestroyObject (GameObject.FindGameObjectWithTag (ElementTag.tongguan.ToString ()));
				Config.currentMode = GameMode.Pass;
				ComponentFactory.soundManager.PlayLevelBgMusic(6);
			}
					
		} else {
			
			// Tracking the current time here makes the countdown start at the moment the flag
			// rises.
			durationTime=Time.time;
		}
	}
}
