using UnityEngine;

public class MoBaoItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Short-lived effect that removes its own object two seconds after Start.
		Destroy (gameObject,2);
	}
	
	// Update is called once per frame
	void Update () {

	}

}
