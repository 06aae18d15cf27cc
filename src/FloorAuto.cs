/*
 * When Config.isAutoFloor is raised, picks a floor texture by world, or by level in world 5, and
 * applies it to this object's material. It then clears the flag so the swap runs once per request.
 */
using UnityEngine;

public class FloorAuto : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Config.isAutoFloor) {
			// 自动分配地板
			string floorName=null;
			switch (Config.currentWorld) {

			case 1:floorName="grass"; break;
			case 2:floorName="shamo"; break;
			case 3:floorName="bingxue"; break;
			case 4:floorName="huoshan"; break;
			case 5:
				switch (Config.currentLevel) {
					
				case 0:floorName="grass"; break;
				case 1:floorName="shamo"; break;
				case 2:floorName="bingxue"; break;
				case 3:floorName="huoshan"; break;
				}
				break;
			}
			
			// If no case matches, floorName stays null and the path ends at the folder.
			Texture tex = Resources.Load("Textures/floor/"+floorName) as Texture;
			this.gameObject.renderer.material.mainTexture = tex;
			Config.isAutoFloor=false;
		}
	}
}
