using UnityEngine;

public class FireTrap : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Only the Person-tagged collider triggers it; the effect lives in inputManager.
	/// </summary>
	private void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == ElementTag.Person.ToString()){

			ComponentFactory.inputManager.FireTrapTrigger();
		}
	}
}
