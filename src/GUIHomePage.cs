/*
 * Draws the home menu with Unity's immediate-mode GUI while the shared Config.currentMode is
 * HomePage, and changes that field when a button is pressed, so other screens that read the field
 * take over. Start clears and re-creates the ComponentFactory instance and starts background music
 * if the saved Sound flag is on. On the first OnGUI pass after entering the home mode, textures
 * are loaded and the layout is worked out; drawing starts on the next pass, and leaving the mode
 * arms that load again. Update handles the back key, either calling into the Android activity to
 * exit or stepping back one screen. GoldResult adds a gold amount from a message to the saved
 * total.
 */
using UnityEngine;


public class GUIHomePage : MonoBehaviour {
	
	Texture2D background;

	Texture2D playBtn;
	Texture2D playPressBtn;
	Texture2D emailBtn;
	Texture2D emailPressBtn;
	Texture2D soundBtn;
	Texture2D nosoundBtn;
	Texture2D storeBtn;
	Texture2D storePressBtn;
	Texture2D beibaoBtn;
	Texture2D beibaoPressBtn;
	Texture2D highScoreBtn;
	Texture2D highScorePressBtn;

	/// <summary>
	/// True until LoadHomePageResource has run for the current visit to the home mode; OnGUI sets
	/// it back whenever another mode is active, so the layout is worked out again from the current
	/// screen size on each return.
	/// </summary>
	bool isFirst = true;

	Rect backgroudRect;
	Rect playBtnRect;
	Rect emailBtnRect;
	Rect soundBtnRect;
	Rect itemBtnRect;
	Rect beibaoRect;
	Rect highScoreRect;
	Rect versionRect;
	
	GUIStyle playBtnStyle;
	GUIStyle emailBtnStyle;
	GUIStyle itemBtnStyle;
	GUIStyle beibaoStyle;
	GUIStyle highscoreStyle;
	GUIStyle versionStyle;

	
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The static instance is cleared before GetInstance runs, so any instance held from an
		// earlier load is dropped first.
		ComponentFactory.instance = null;
		ComponentFactory.GetInstance();
		// Sound counts as on when no value has been saved.
		if(GameData.GetBool(GameKey.Sound.ToString(),true))
		{
			ComponentFactory.soundManager.PlayLevelBgMusic(9);
		}
	}
	
	void Update () 
	{
		// && binds tighter than ||, so Escape counts only on Android, while F12 counts on every
		// platform.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F12))
		{
			if(Config.currentMode == GameMode.HomePage)
			{
				// Saved data is flushed before the activity is asked to exit.
				GameData.Flush();
				// A nonzero Review value picks the plain exit message with "try"; zero picks the
				// prompt with "goto". GoldResult sets Review to 99.
				int review = GameData.GetInt(GameKey.Review.ToString(),0);
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				if(review != 0)
				{
					jo.Call("gameExit","感谢您的游玩","try");
				}
				else
				{
					jo.Call("gameExit","如果你喜欢本游戏，请给予5分评价\n现在评价将获得1500金币的奖励","goto");
				}
			}
			else
			{
				// From the shop, back returns to the item screen; from any other mode that is not
				// home, it returns to the home page.
				if(Config.currentMode == GameMode.Shop)
				{
					Config.currentMode = GameMode.Item;
				}
				else
				{
					Config.currentMode = GameMode.HomePage;
				}
			}
		}
	}
	
	void OnGUI()
	{
		if(Config.currentMode == GameMode.HomePage)
		{	
			// The first pass only loads and lays out, so nothing is drawn until the next OnGUI
			// call.
			if(isFirst)
			{
				LoadHomePageResource();
				isFirst = false;
			}
			else
			{
				GUI.DrawTexture(backgroudRect,background);

				GUI.Label(versionRect,"V1.0",versionStyle);

				if(GUI.Button(playBtnRect,string.Empty,playBtnStyle) == true)
				{
					Config.currentMode = GameMode.SelectWorld;
				}

				if(GUI.Button(emailBtnRect,string.Empty,emailBtnStyle) == true)
				{
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("sendEmail","From MagicMaze V1.0 - Android");
				}

				// The sound toggle is drawn as a plain texture and hit-tested by hand on
				// MouseDown. The new flag is saved and flushed at once, and music is stopped or
				// restarted with track 9, the same track Start plays.
				if(GameData.GetBool(GameKey.Sound.ToString(),true))
				{
					GUI.DrawTexture(soundBtnRect,soundBtn);
					if(Event.current.type == EventType.MouseDown)
					{
						if(soundBtnRect.Contains(Event.current.mousePosition))
						{
							GameData.SetBool(GameKey.Sound.ToString(),false);
							GameData.Flush();
							ComponentFactory.soundManager.StopMusic();
						}
					}
				}
				else
				{
					GUI.DrawTexture(soundBtnRect,nosoundBtn);
					if(Event.current.type == EventType.MouseDown)
					{
						if(soundBtnRect.Contains(Event.current.mousePosition))
						{
							GameData.SetBool(GameKey.Sound.ToString(),true);
							GameData.Flush();
							ComponentFactory.soundManager.PlayLevelBgMusic(9);
						}
					}
				}

				if(GUI.Button(itemBtnRect,string.Empty,itemBtnStyle) == true)
				{
					Config.currentMode = GameMode.Item;
					// prevMode records the screen the item screen was entered from.
					Config.prevMode = GameMode.HomePage;
				}

				if(GUI.Button(beibaoRect,string.Empty,beibaoStyle) == true)
				{
					Config.currentMode = GameMode.Storage;
				}

				if(GUI.Button(highScoreRect,string.Empty,highscoreStyle) == true)
				{
					Config.currentMode = GameMode.HighScore;
				}
			}
		}
		else
		{

			isFirst = true;
		}
	}

	void LoadHomePageResource()
	{
		// GetGUIConfig is called before the scaleX and scaleY factors are used in the layout
		// below.
		GUIConfig.GetGUIConfig();
		
		// Each texture loads only while its field is null, so a return to the home mode reuses
		// textures from an earlier visit.
		if(background == null)
		{
			background = Resources.Load("Textures/HomePage/homepage_bg") as Texture2D;
		}
		
		if(playBtn == null)
		{
			playBtn = Resources.Load("Textures/HomePage/play") as Texture2D;
		}
		
		if(playPressBtn == null)
		{
			playPressBtn = Resources.Load("Textures/HomePage/play press") as Texture2D;
		}
		
		if(emailBtn == null)
		{
			emailBtn = Resources.Load("Textures/HomePage/email") as Texture2D;
		}
		
		if(emailPressBtn == null)
		{
			emailPressBtn = Resources.Load("Textures/HomePage/emailpress") as Texture2D;
		}
		
		if(soundBtn == null)
		{
			soundBtn = Resources.Load("Textures/HomePage/sound") as Texture2D;
		}

		if(nosoundBtn == null)
		{
			nosoundBtn = Resources.Load("Textures/HomePage/sound_off") as Texture2D; 
		}
		
		if(storeBtn == null)
		{
			storeBtn = Resources.Load("Textures/HomePage/item") as Texture2D;  
		}
		
		if(storePressBtn == null)
		{
			storePressBtn = Resources.Load("Textures/HomePage/item_press") as Texture2D;  
		}
		
		if(beibaoBtn == null)
		{
			beibaoBtn = Resources.Load("Textures/HomePage/beibao") as Texture2D;  
		}
		
		if(beibaoPressBtn == null)
		{
			beibaoPressBtn = Resources.Load("Textures/HomePage/beibao_press") as Texture2D;  
		}

		if(highScoreBtn == null)
		{
			highScoreBtn = Resources.Load("Textures/HomePage/high") as Texture2D;
		}

		if(highScorePressBtn == null)
		{
			highScorePressBtn = Resources.Load("Textures/HomePage/high_press") as Texture2D;
		}

		backgroudRect = new Rect(0,0,Screen.width,Screen.height);
		// Play is placed 1.2 scaled widths in from the right edge and 1.3 scaled heights above the
		// middle. For example, a 1000-pixel screen, a 200-pixel texture and scaleX 1 give x = 1000
		// - 240 = 760.
		playBtnRect = new Rect(Screen.width - playBtn.width * GUIConfig.scaleX * 1.2f,Screen.height * 0.5f - playBtn.height * GUIConfig.scaleY * 1.3f, playBtn.width * GUIConfig.scaleX, playBtn.height * GUIConfig.scaleX);
		emailBtnRect = new Rect(Screen.width - emailBtn.width * GUIConfig.scaleX * 2.2f, 20.0f * GUIConfig.scaleY, emailBtn.width * GUIConfig.scaleX, emailBtn.height * GUIConfig.scaleY);
		soundBtnRect = new Rect(Screen.width - soundBtn.width * GUIConfig.scaleX * 1.2f, 15.0f * GUIConfig.scaleY, soundBtn.width * GUIConfig.scaleX, soundBtn.height * GUIConfig.scaleY);
		// The item, storage and high-score buttons stack below play at the same x, each one lower
		// by the item texture's scaled height times 1.2.
		itemBtnRect = new Rect(playBtnRect.x, playBtnRect.y + storeBtn.height * GUIConfig.scaleY * 1.2f, storeBtn.width * GUIConfig.scaleX, storeBtn.height * GUIConfig.scaleY);
		beibaoRect = new Rect(itemBtnRect.x, itemBtnRect.y + storeBtn.height * GUIConfig.scaleY * 1.2f, beibaoBtn.width * GUIConfig.scaleX, beibaoBtn.height * GUIConfig.scaleY);
		highScoreRect = new Rect(beibaoRect.x, beibaoRect.y + storeBtn.height * GUIConfig.scaleY * 1.2f, highScoreBtn.width * GUIConfig.scaleX, highScoreBtn.height * GUIConfig.scaleY);
		
		// The version label sits in the bottom-left corner, 50 scaled units tall.
		versionRect = new Rect(0, Screen.height - 50 * GUIConfig.scaleY, 100 * GUIConfig.scaleX, 50 * GUIConfig.scaleY); 
		
		// Each button style shows its normal texture and switches to the pressed texture while the
		// button is held; the buttons pass an empty label, so only textures show.
		playBtnStyle = new GUIStyle();
		playBtnStyle.normal.background = playBtn;
		playBtnStyle.active.background = playPressBtn;
		emailBtnStyle = new GUIStyle();
		emailBtnStyle.normal.background = emailBtn;
		emailBtnStyle.active.background = emailPressBtn;
		itemBtnStyle = new GUIStyle();
		itemBtnStyle.normal.background = storeBtn;
		itemBtnStyle.active.background = storePressBtn;
		beibaoStyle = new GUIStyle();
		beibaoStyle.normal.background = beibaoBtn;
		beibaoStyle.active.background = beibaoPressBtn;
		highscoreStyle = new GUIStyle();
		highscoreStyle.normal.background = highScoreBtn;
		highscoreStyle.active.background = highScorePressBtn;
		versionStyle = new GUIStyle();
		versionStyle.fontSize = (int)(25 * GUIConfig.scaleY);
		versionStyle.alignment = TextAnchor.MiddleCenter;
		versionStyle.normal.textColor = Color.blue;
		versionStyle.fontStyle = FontStyle.Bold;
	}

	/// <summary>
	/// Parses message as an integer and adds it to the saved gold, so "1500" with 200 saved gives
	/// 1700. int.Parse throws on text that is not a number, and in that case nothing is saved.
	/// Setting Review to 99 makes the back key show the plain exit message from then on.
	/// </summary>
	public void GoldResult(string message)
	{
		int gold = GameData.GetInt(GameKey.Gold.ToString(),0);
		gold += int.Parse(message);
		GameData.SetInt(GameKey.Gold.ToString(), gold);
		GameData.SetInt(GameKey.Review.ToString(), 99);
		GameData.Flush();
	}
}
