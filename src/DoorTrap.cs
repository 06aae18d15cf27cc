/*
 * Acts on a Person-tagged collider entering this trigger. With a crystal count below 1 it shows a
 * centred tip image for two seconds. Otherwise it spawns tongguanPre here, sets Config.isTongguan,
 * leaves 2D map mode and calls LevelUp on the NormailMissionComplete object.
 */
using UnityEngine;

public class DoorTrap : MonoBehaviour
{
	public GameObject tongguanPre;
	private Texture2D tip;
	private Rect tipRect;
	private bool isDisplay;
	private float displayTime;


	// Use this for initialization
	void Start ()
	{
		GUIConfig.GetGUIConfig ();
		if (tip==null) {
		
			tip = Resources.Load ("Textures/Tip/txt_need") as Texture2D;
		}
		// Centres the tip using the GUIConfig scale factors; for example, a 200-wide tip at scaleX
		// 1.5 becomes 300 wide and starts 150 left of the screen's centre.
		tipRect = new Rect (Screen.width / 2 - tip.width / 2 * GUIConfig.scaleX, Screen.height / 2 - tip.height / 2 * GUIConfig.scaleY,
		                    (tip.width)*GUIConfig.scaleX, (tip.height)*GUIConfig.scaleY);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	private void OnGUI(){
		
		if (isDisplay) {
			
			if(Time.time-displayTime<2){
				
				GUI.DrawTexture(tipRect, tip);
			}else{
				
				isDisplay=false;
			}
		}
	}

	private void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == ElementTag.Person.ToString ()) {

			if(Config.cystalCount<1){

				// 开启提示
				displayTime=Time.time;
				isDisplay=true;
			}else{

				// 通关了
				GameObject tongGuan = Instantiate (tongguanPre, transform.position, transform.rotation) as GameObject;

				GameObject person=GameObject.FindGameObjectWithTag(ElementTag.Person.ToString());

				Config.isTongguan = true;
				Config.is2DMap = false;

				GameObject.FindGameObjectWithTag("NormailMissionComplete").GetComponent<GUIPass>().LevelUp();
			}
		}
	}
}
