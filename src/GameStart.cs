using UnityEngine;

public class GameStart : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// 打开帮助菜单
		Config.currentMode = GameMode.Help;
	}
	

}
