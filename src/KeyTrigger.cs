/*
 * Collects a key piece when an object tagged Person enters its trigger. It shows a pickup effect,
 * plays a sound, increments the stored count for the colour KeyType selects, and destroys itself.
 * When all four colour counts are at least 1, it asks the task system to take one of each colour
 * and add one KeyFull.
 */
using UnityEngine;

public class KeyTrigger : MonoBehaviour {
	public int  KeyType;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag==ElementTag.Person.ToString()){
			// The effect sits at the pickup's x and z but at the role's y, and is destroyed after
			// 2 seconds.
			Destroy ( Instantiate (Resources.Load ("GameResource/chitexiao"),new Vector3(transform.position.x,ComponentFactory.inputManager.GetRoleObj().transform.position.y,transform.position.z),Quaternion.Euler(new Vector3(0,0,0))),2);

			int gameDataCount=0;
			ComponentFactory.soundManager.PlayOneShot(0);

			// KeyType values 0 to 3 map to KeyRed, KeyBlue, KeyWhite and KeyPurple. Any other
			// value changes no count and leaves the pickup in place, although the effect and sound
			// still play.
			switch(KeyType){
			    //红钥匙
				case 0:
					gameDataCount=GameData.GetInt(GameKey.KeyRed.ToString ());
					gameDataCount++;
					GameData.SetInt(GameKey.KeyRed.ToString (),gameDataCount);
					Destroy(gameObject);
				break;
				//蓝钥匙
				case 1:
					gameDataCount=GameData.GetInt(GameKey.KeyBlue.ToString ());
					gameDataCount++;
					GameData.SetInt(GameKey.KeyBlue.ToString (),gameDataCount);
				  	Destroy(gameObject);
				break;
			   //白钥匙
				case 2:
					gameDataCount=GameData.GetInt(GameKey.KeyWhite.ToString ());
					gameDataCount++;
					GameData.SetInt(GameKey.KeyWhite.ToString (),gameDataCount);
				    Destroy(gameObject);
				break;
			   //黄钥匙
				case 3:
					gameDataCount=GameData.GetInt(GameKey.KeyPurple.ToString ());
					gameDataCount++;
					GameData.SetInt(GameKey.KeyPurple.ToString (),gameDataCount);
				    Destroy(gameObject);
				break;
			}

			//如果　红、蓝、白、黄　钥匙均为　１时

			if (GameData.GetInt (GameKey.KeyRed.ToString ()) >= 1 &&
				GameData.GetInt (GameKey.KeyBlue.ToString ()) >= 1 &&
				GameData.GetInt (GameKey.KeyWhite.ToString ()) >= 1 &&
				GameData.GetInt (GameKey.KeyPurple.ToString ()) >= 1) {

				// This check runs after every pickup by Person. The exchange goes through
				// taskSystem rather than writing GameData directly.
				ComponentFactory.taskSystem.ReduceCollection (GameKey.KeyRed.ToString (), 1);
				ComponentFactory.taskSystem.ReduceCollection (GameKey.KeyBlue.ToString (), 1);
				ComponentFactory.taskSystem.ReduceCollection (GameKey.KeyWhite.ToString (), 1);
				ComponentFactory.taskSystem.ReduceCollection (GameKey.KeyPurple.ToString (), 1);
				ComponentFactory.taskSystem.AddCollection(GameKey.KeyFull.ToString (),1);

			}
		}
	}
  }
