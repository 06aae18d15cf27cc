/*
 * Grants a random rune when an object tagged Person enters its trigger. It picks a name from the
 * weighted Config.randomRuneList, adds it to the task system, and records the rune state and time
 * on InfoTip statics. It then shows the Chinese display name through the scene's InfoTip object,
 * plays the pickup sound and effect, and destroys itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RuneTrigger : MonoBehaviour {

	//符文名称
	private string runeName;

	private InfoTip tipObject=null;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	void OnTriggerEnter(Collider col){
       if (col.gameObject.tag == ElementTag.Person.ToString ()) {
			
			// Random.Range(1, 100) returns 1..99. The first list entry whose Min..Max contains the
			// roll wins; for example, a roll of 37 picks the first entry with Min ≤ 37 ≤ Max. No
			// match gives an empty name.
			runeName=RandomRune(Config.randomRuneList,1,100);

			ComponentFactory.taskSystem.AddCollection (runeName, 1);

			InfoTip.isRune = true;
			InfoTip.runeTime = Time.time;
			if (tipObject == null) {
				// The InfoTip component is looked up by object name only on the first pickup and
				// then reused.
				tipObject=GameObject.Find ("InfoTip").GetComponent<InfoTip>();
			}

			tipObject.setRuneName(EnToCn());

			ComponentFactory.soundManager.PlayOneShot(0);

			Destroy ( Instantiate (Resources.Load ("GameResource/chitexiao"),
			                      new Vector3(transform.position.x,ComponentFactory.inputManager.GetRoleObj().transform.position.y,transform.position.z),Quaternion.Euler(new Vector3(0,0,0))),2);

			Destroy (gameObject);
			
		}
	}

	private  string  RandomRune(List<RandomValue> list,int min,int max){
		int rand = UnityEngine.Random.Range (min, max);
		int counts=list.Count;
		for (int i=0; i<counts; i++) {
			RandomValue item = list[i];
			if(rand>=item.Min && rand<=item.Max){

				return item.Value;
			}
		}
		return string.Empty;
	}

    /// <summary>
    /// A rune name not listed below maps to an empty display string.
    /// </summary>
    private  string  EnToCn(){
			string sVal=string.Empty;
	     switch(runeName){
	        case "Potence":
		        sVal="力量符文";
			 break;
		    case "Arcane":
			    sVal="奥术符文";
			 break;
		    case "ArcaneExplosion":
		    	sVal="落星符文";
			 break;
		    case "Transparent":
			    sVal="透明符文";
			 break;
		    case "Freeze":
			    sVal="冰冻符文";
			 break;
		    case "Fire":
			    sVal="火焰符文";
			 break;
		 }
		return sVal;
	}
}
