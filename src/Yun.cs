using UnityEngine;

public class Yun : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local z at 90 degrees per second, one full turn every 4 seconds.
		transform.Rotate (0, 0, 90 * Time.deltaTime);
	}
}
