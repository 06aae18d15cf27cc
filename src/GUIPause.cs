/*
 * Draws the pause menu while Config.currentMode is GameMode.Pause and acts on its buttons: resume,
 * replay, a sound toggle saved in GameData, the item screen, and two exits through WaitScene that
 * differ in Config.backScene. Start lays out every Rect from GUIConfig's scale factors, so
 * GUIConfig.GetGUIConfig runs before any of them.
 */
using UnityEngine;

public class GUIPause : MonoBehaviour {
	public Texture2D pause_title;
	public Texture2D resume;
	public Texture2D replay;
	public Texture2D menu;
	public Texture2D soundBtn;
	public Texture2D nosoundBtn;
	public Texture2D homeBtn;
	public Texture2D itemBtn;
	public Texture2D maskBg;
	
	Rect pauseBgRect;
	Rect resumeRect;
	Rect replayRect;
	Rect menuRect;
	Rect soundBtnRect;
	Rect homeBtnRect;
	Rect itemBtnRect;
	Rect maskBgRect;
	public GUIStyle resumeStyle;
	public GUIStyle replayStyle;
	public GUIStyle menuStyle;
    public GUIStyle homeStyle;
	public GUIStyle itemStyle;
	
	// Use this for initialization
	void Start () {
		GUIConfig.GetGUIConfig();
		
		pauseBgRect=new Rect((Screen.width-pause_title.width*GUIConfig.scaleX)/2,80*GUIConfig.scaleY,pause_title.width*GUIConfig.scaleX,pause_title.height*GUIConfig.scaleX);
		resumeRect=new Rect((Screen.width-resume.width*GUIConfig.scaleX)/2,(Screen.height-resume.height*GUIConfig.scaleY)/2,resume.width*GUIConfig.scaleX,resume.height*GUIConfig.scaleX);
		// Replay sits 1.07 of its width right of resume's left edge and 1.5 resume heights lower;
		// menu mirrors it on the left at the same height.
		replayRect=new Rect(resumeRect.x+replay.width*1.07f*GUIConfig.scaleX,resumeRect.y+resumeRect.height*1.5f,replay.width*GUIConfig.scaleX,replay.height*GUIConfig.scaleX);
		menuRect=new Rect(resumeRect.x-menu.width*1.1f*GUIConfig.scaleX,replayRect.y,menu.width*GUIConfig.scaleX,menu.height*GUIConfig.scaleX);
		soundBtnRect=new Rect(Screen.width-(soundBtn.width+40)*GUIConfig.scaleX,40*GUIConfig.scaleY,soundBtn.width*GUIConfig.scaleX,soundBtn.height*GUIConfig.scaleX);
		itemBtnRect=new Rect((Screen.width-itemBtn.width*GUIConfig.scaleX)/2,menuRect.y-5*GUIConfig.scaleY,itemBtn.width*GUIConfig.scaleX,itemBtn.height*GUIConfig.scaleX);
		
		homeBtnRect=new Rect(40*GUIConfig.scaleX,40*GUIConfig.scaleY,homeBtn.width*GUIConfig.scaleX,homeBtn.height*GUIConfig.scaleY);
		maskBgRect=new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if(Config.currentMode==GameMode.Pause)
		{
		
		GUI.DrawTexture(maskBgRect,maskBg);
		GUI.DrawTexture(pauseBgRect,pause_title);
		
		if(GUI.Button(resumeRect,"",resumeStyle))
		{
			Config.currentMode=GameMode.MainPlay;
			// Leaving pause puts the game clock back to normal speed along with MainPlay mode.
			Time.timeScale=1.0f;
		}
		if(GUI.Button(replayRect,"",replayStyle))
		{
			// World 5 restarts through ResetXuese; every other world through Reset.
			if(Config.currentWorld!=5)
			{
				ComponentFactory.taskSystem.Reset();
			}else
			{
				ComponentFactory.taskSystem.ResetXuese();
			}
		}
		
		// Uses backScene 0 where the home button uses 1; both remove the person and monster
		// objects and go through WaitScene with sceneStatus 1.
		if(GUI.Button(menuRect,"",menuStyle))
		{
			Config.backScene=0;
			ComponentFactory.taskSystem.DestoryPersonAndMonster();
			Config.sceneStatus=1;
			Application.LoadLevel("WaitScene");
		}
		if(GameData.GetBool(GameKey.Sound.ToString(),true))
		{
			GUI.DrawTexture(soundBtnRect,soundBtn);
			// The sound control is a drawn texture checked against raw MouseDown events rather
			// than a GUI.Button, and its image follows the saved setting, which defaults to on.
			if(Event.current.type==EventType.MouseDown&&soundBtnRect.Contains(Event.current.mousePosition))
			{
				GameData.SetBool(GameKey.Sound.ToString(),false);
				GameData.Flush();
				ComponentFactory.soundManager.StopMusic();
			}
		}else
		{
			GUI.DrawTexture(soundBtnRect,nosoundBtn);
			if(Event.current.type==EventType.MouseDown&&soundBtnRect.Contains(Event.current.mousePosition))
			{
				// Turning sound back on restarts the background music of the current world 1 to 5;
				// any other world value plays nothing.
				GameData.SetBool(GameKey.Sound.ToString(),true);
				GameData.Flush();
				switch(Config.currentWorld)
				{
				case 1:
				ComponentFactory.soundManager.PlayLevelBgMusic(1);
				break;
				case 2:
				ComponentFactory.soundManager.PlayLevelBgMusic(2);
				break;
				case 3:
				ComponentFactory.soundManager.PlayLevelBgMusic(3);
				break;
				case 4:
				ComponentFactory.soundManager.PlayLevelBgMusic(4);
				break;
				case 5:
				ComponentFactory.soundManager.PlayLevelBgMusic(5);
				break;
				}
			}
		}
		
		//回到主界面
		if(GUI.Button(homeBtnRect,"",homeStyle))
		{
			Config.backScene=1;
			ComponentFactory.taskSystem.DestoryPersonAndMonster();
			Config.sceneStatus=1;
			GameData.Flush();
			Application.LoadLevel("WaitScene");
		}
		
		// Records Pause as the mode the item screen returns to.
		if(GUI.Button(itemBtnRect,"",itemStyle))
		{
			Config.currentMode=GameMode.Item;
			Config.prevMode=GameMode.Pause;
		}
		}
	}
}
