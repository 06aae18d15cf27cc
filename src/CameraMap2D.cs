/*
 * Turns this camera on only while Config.is2DMap is set, and then places it every frame from the
 * current level's entry in Config.cameraTransformList2D.
 */
using UnityEngine;

public class CameraMap2D : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		camera.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Config.is2DMap) {
			
			camera.enabled = true;
			load2DMap ();
		} else {
			
			camera.enabled = false;
		}
	}

	private void load2DMap ()
	{

		string cameraTransformConfig = Config.cameraTransformList2D [Config.currentLevel];
		// The entry reads x,z,orthographic size, and the camera keeps its current height.
		string[] pos = cameraTransformConfig.Split (',');
		transform.position=new Vector3(float.Parse(pos[0]), transform.position.y, float.Parse(pos[1]));
		camera.orthographicSize=float.Parse(pos[2]);
	}
}
