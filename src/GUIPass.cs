/*
 * Shows the level-clear screen and records the result of a cleared level. LevelUp is the entry
 * point: it measures the play time, then GetResult works out score and gold, writes the level and
 * next-level statuses through MissionComplete, and saves the totals to GameData. OnGUI draws those
 * fields only while Config.currentMode is GameMode.Pass, so LevelUp must run before that mode is
 * shown for the labels to hold this level's figures. Update spawns lihuaPre effects at four points
 * around the camera in that mode, and Start builds every Rect and text style from GUIConfig's
 * scale factors.
 */
using UnityEngine;
using System.Collections.Generic;
//魔女小镇
public class GUIPass : MonoBehaviour
{
	public Texture2D maskBg;
	public Texture2D passBg;
	public Texture2D menuBtn;
	public Texture2D passBtn;
	public Texture2D cystleA;//通关星值
	public Texture2D cystleB;
	public Texture2D cystleC;
	public Texture2D cystle1;//消耗的魔石
	public Texture2D cystle2;
	public Texture2D cystle3;
	public Texture2D itemBtn;
	public Texture2D passtitle;//通关名称
	
	public Texture2D text1Bg;
	public Texture2D text2Bg;
	public Texture2D text3Bg;
	
	Rect passBgRect;
	Rect menuBtnRect;
	Rect passBtnRect;
	Rect cystleARect;
	Rect cystleBRect;
	Rect cystleCRect;
	Rect itemBtnRect;
	Rect maskBgRect;
	Rect passtitleRect;
	
	Rect text1BgRect;
	Rect text2BgRect;
	Rect text3BgRect;
	
	public GUIStyle menuStyle;
	public GUIStyle passStyle;
	public GUIStyle itemStyle;
	
	/// <summary>
	/// True until the spawn points are computed; Update sets it back whenever the mode leaves Pass,
	/// so the points follow the camera on the next visit.
	/// </summary>
	bool isFirst=true;
	/// <summary>
	/// Time.time of the last spawn on the 1.2 second timer; gameTime2 and index2 do the same for
	/// the 1.8 second timer.
	/// </summary>
	float gameTime=0;
	float gameTime2=0;
	public GameObject lihuaPre;
	int index;
	int index2;
	/// <summary>
	/// Spawn points taken from the camera position: all sit 40 units below it, two 40 units ahead
	/// and 20 to each side, two 20 units ahead and 15 to each side.
	/// </summary>
	UnityEngine.Vector3[] lihuaVector3s=new UnityEngine.Vector3[4];
	public Camera mCamera;
	public Font passFont;
	
	GUIStyle clearTimeStyle;
	GUIStyle scoreStyle;
	GUIStyle goldStyle;
	
	Rect clearTimeRect;
	Rect scoreRect;
	Rect goldRect;
	
	float invTime=0;//通关时间
	int score=0;//关卡得分
	int gold=0;//关卡金币
	/// <summary>
	/// Holds the status a level had before MissionComplete last overwrote it.
	/// </summary>
	int currentLevelStatus=0;
	/// <summary>
	/// Loaded from GameData in Start and raised by each GetResult call, which writes it back.
	/// </summary>
	int totalScore=0;
	int totalGold=0;
	float upBili=0;//连锁加成比例
	
	// Use this for initialization
	void Start () {
		// Must run first, because every Rect and font size below multiplies by GUIConfig.scaleX or
		// scaleY.
		GUIConfig.GetGUIConfig();
		
		maskBgRect=new Rect(0,0,Screen.width,Screen.height);
		passBgRect=new Rect((Screen.width-passBg.width*GUIConfig.scaleX)/2,(Screen.height-passBg.height*GUIConfig.scaleY)/2,passBg.width*GUIConfig.scaleX,passBg.height*GUIConfig.scaleX);
		menuBtnRect=new Rect(Screen.width/2-menuBtn.width*1.8f*GUIConfig.scaleX,passBgRect.y+passBgRect.height+5*GUIConfig.scaleY,menuBtn.width*GUIConfig.scaleX,menuBtn.height*GUIConfig.scaleX);
		passBtnRect=new Rect(Screen.width/2+menuBtn.width*0.8f*GUIConfig.scaleX,menuBtnRect.y,passBtn.width*GUIConfig.scaleX,passBtn.height*GUIConfig.scaleX);
		cystleARect=new Rect(Screen.width/2-270*GUIConfig.scaleX,Screen.height/2-190*GUIConfig.scaleY,cystleA.width*GUIConfig.scaleX,cystleA.height*GUIConfig.scaleX);
		cystleBRect=new Rect(Screen.width/2-cystleB.width*GUIConfig.scaleX*0.5f,cystleARect.y,cystleB.width*GUIConfig.scaleX,cystleB.height*GUIConfig.scaleX);
		// Crystal C starts two widths of crystal B to the right of B's left edge, leaving one
		// width of gap.
		cystleCRect=new Rect(cystleBRect.x+cystleBRect.width*2,cystleARect.y,cystleC.width*GUIConfig.scaleX,cystleC.height*GUIConfig.scaleX);
		itemBtnRect=new Rect((Screen.width-itemBtn.width*GUIConfig.scaleX)/2,menuBtnRect.y-3*GUIConfig.scaleY,itemBtn.width*GUIConfig.scaleX,itemBtn.height*GUIConfig.scaleX);
		passtitleRect=new Rect((Screen.width-passtitle.width*GUIConfig.scaleX)/2,20*GUIConfig.scaleY,passtitle.width*GUIConfig.scaleX,passtitle.height*GUIConfig.scaleX);

		
		// The three text backgrounds stack downward, each starting two heights of the one above
		// lower, with text2 and text3 right-aligned to the right edge of the one above; each value
		// label sits 60 scaled units right of its background.
		text1BgRect=new Rect(Screen.width/2-text1Bg.width*1.15f*GUIConfig.scaleX,(Screen.height-text1Bg.height*GUIConfig.scaleY)/2,text1Bg.width*GUIConfig.scaleX,text1Bg.height*GUIConfig.scaleX);
		clearTimeRect=new Rect(text1BgRect.xMax+60*GUIConfig.scaleX,(Screen.height-text1Bg.height*GUIConfig.scaleY)/2,text1Bg.width*GUIConfig.scaleX,text1Bg.height*GUIConfig.scaleX);
		text2BgRect=new Rect(text1BgRect.x+text1BgRect.width-text2Bg.width*GUIConfig.scaleX,text1BgRect.y+text1BgRect.height*2,text2Bg.width*GUIConfig.scaleX,text2Bg.height*GUIConfig.scaleX);
		scoreRect=new Rect(text2BgRect.xMax+60*GUIConfig.scaleX,text1BgRect.y+text1BgRect.height*2,text2Bg.width*GUIConfig.scaleX,text2Bg.height*GUIConfig.scaleX);
		text3BgRect=new Rect(text2BgRect.x+text2BgRect.width-text3Bg.width*GUIConfig.scaleX,text2BgRect.y+text2BgRect.height*2,text3Bg.width*GUIConfig.scaleX,text3Bg.height*GUIConfig.scaleX);
		goldRect=new Rect(text3BgRect.xMax+60*GUIConfig.scaleX,text2BgRect.y+text2BgRect.height*2,text3Bg.width*GUIConfig.scaleX,text3Bg.height*GUIConfig.scaleX);
		
		clearTimeStyle=new GUIStyle();
		// Font sizes follow scaleY, so text grows with screen height.
		clearTimeStyle.fontSize=(int)(40*GUIConfig.scaleY);
	clearTimeStyle.alignment=TextAnchor.MiddleLeft;
		clearTimeStyle.fontStyle=FontStyle.Bold;
		clearTimeStyle.font=passFont;
		clearTimeStyle.normal.textColor=new Color(251/255.0f,217/255.0f,100/255.0f);
		
		scoreStyle=new GUIStyle();
		scoreStyle.fontSize=(int)(45*GUIConfig.scaleY);
	scoreStyle.alignment=TextAnchor.MiddleLeft;
		scoreStyle.fontStyle=FontStyle.Bold;
		scoreStyle.font=passFont;
		scoreStyle.normal.textColor=new Color(134/255.0f,194/255.0f,114/255.0f);
		
		goldStyle=new GUIStyle();
		goldStyle.fontSize=(int)(35*GUIConfig.scaleY);
	goldStyle.alignment=TextAnchor.MiddleLeft;
		goldStyle.fontStyle=FontStyle.Bold;
		goldStyle.font=passFont;
		goldStyle.normal.textColor=new Color(249/255.0f,239/255.0f,60/255.0f);
		
		// Starting total shown until GetResult adds this level's score.
		totalScore=GameData.GetInt(GameKey.Score.ToString());
		
	}
	
	// Update is called once per frame
	void Update () {
		// Effects run in Pass mode and also while currentMode still holds the enum's default
		// value.
		if(Config.currentMode==GameMode.Pass||Config.currentMode==default(GameMode))
		{
			if(isFirst)
			{
				UnityEngine.Vector3 v=mCamera.transform.position;
				lihuaVector3s[0]=new UnityEngine.Vector3(v.x-20,v.y-40,v.z+40);
				lihuaVector3s[1]=new UnityEngine.Vector3(v.x+20,v.y-40,v.z+40);
				lihuaVector3s[2]=new UnityEngine.Vector3(v.x+15,v.y-40,v.z+20);
				lihuaVector3s[3]=new UnityEngine.Vector3(v.x-15,v.y-40,v.z+20);
				isFirst=false;
			}
			// Every 1.2 seconds one effect appears at a random point among the four (the int
			// Random.Range excludes 4) and is destroyed 2 seconds later; since gameTime starts at
			// 0, the first one comes as soon as Time.time passes 1.2.
			if(Time.time-gameTime>1.2f)
			{
				index=Random.Range(0,4);
				GameObject go=Instantiate(lihuaPre,lihuaVector3s[index],lihuaPre.transform.rotation) as GameObject;
				GameObject.Destroy(go,2);
				gameTime=Time.time;
			}
			// The 1.8 second timer skips its spawn when it picks the point the 1.2 second timer
			// used last, so the two do not stack; its clock resets either way.
			if(Time.time-gameTime2>1.8f)
			{
				index2=Random.Range(0,4);
				if(index!=index2)
				{
					GameObject go=Instantiate(lihuaPre,lihuaVector3s[index2],lihuaPre.transform.rotation) as GameObject;
					GameObject.Destroy(go,2);
				}
				gameTime2=Time.time;
			}
		}else
		{
			// Forces the spawn points to be recomputed from the camera the next time the mode
			// returns.
			isFirst=true;
		}
	}
	
	void OnGUI()
	{
		if(Config.currentMode==GameMode.Pass)
		{
			// Drawing order sets layering: the full-screen mask first, then the title, panel and
			// text backgrounds over it.
			GUI.DrawTexture(maskBgRect,maskBg);
			GUI.DrawTexture(passtitleRect,passtitle);
			GUI.DrawTexture(passBgRect,passBg);
			
			GUI.DrawTexture(text1BgRect,text1Bg);
			GUI.DrawTexture(text2BgRect,text2Bg);
			GUI.DrawTexture(text3BgRect,text3Bg);
			
			// Minutes and whole seconds: 95.5 seconds shows as "1 : 35", and seconds are not
			// zero-padded, so 65 shows as "1 : 5".
			GUI.Label(clearTimeRect,((int)(invTime/60))+" : "+((int)(invTime%60)),clearTimeStyle);
			
			// Totals come first with this level's gain in brackets; an upBili of 0.5 prints as
			// "[+50%Up]".
			GUI.Label(scoreRect,totalScore+"  (+"+score+")",scoreStyle);
			GUI.Label(goldRect,totalGold+" (+"+gold+")"+"[+"+(int)(upBili*100)+"%Up]",goldStyle);
			
			
			// Back to the menu through WaitScene with sceneStatus 1 and backScene 0, after
			// removing the person and monster objects and flushing GameData.
			if(GUI.Button(menuBtnRect,"",menuStyle))
			{
				Config.backScene=0;
				ComponentFactory.taskSystem.DestoryPersonAndMonster();
				Config.sceneStatus=1;
				GameData.Flush();
				Application.LoadLevel("WaitScene");
			}
			//下一关
			// World 4 runs from 45 to 60, so 59 is not a world's end.
			if((Config.currentLevel%15!=14||Config.currentLevel>45)&&Config.currentLevel!=60)
			{
			// Ordinary levels go straight to the next one in this scene: the position, mission and
			// monster caches are cleared before currentLevel is raised and startPlay restarts
			// play.
			if(GUI.Button(passBtnRect,"",passStyle))
			{
				LocalCache.ClearPostionCache();
				LocalCache.MissionCompleted();
				LocalCache.ClearPersonAndMasterPostion();
				LocalCache.ClearMonsterVectorArray();
				
				Config.currentLevel++;
				ComponentFactory.taskSystem.startPlay();
			}
			}else
			{
				if(GUI.Button(passBtnRect,"",passStyle))
				{
					// Levels 14, 29 and 44 leave through WaitScene with sceneStatus 2; level 60
					// takes the same exit as the menu button.
					if(Config.currentLevel!=60)
					{
						Config.sceneStatus=2;
						Application.LoadLevel("WaitScene");
						
					}else
					{
						Config.backScene=0;
						ComponentFactory.taskSystem.DestoryPersonAndMonster();
						Config.sceneStatus=1;
						GameData.Flush();
						Application.LoadLevel("WaitScene");
						
					}
					
				}
			}
			
			// The three base crystal images are always drawn, and a cystalCount of 1 to 3 overlays
			// that many filled ones from the left; any other count overlays none.
			GUI.DrawTexture(cystleARect,cystleA);
			GUI.DrawTexture(cystleBRect,cystleB);
			GUI.DrawTexture(cystleCRect,cystleC);
			switch(Config.cystalCount)
			{
			case 1:
				GUI.DrawTexture(cystleARect,cystle1);
				break;
			case 2:
				GUI.DrawTexture(cystleARect,cystle1);
				GUI.DrawTexture(cystleBRect,cystle2);
				break;
			case 3:
				GUI.DrawTexture(cystleARect,cystle1);
				GUI.DrawTexture(cystleBRect,cystle2);
				GUI.DrawTexture(cystleCRect,cystle3);
				break;
			}
			
			// Opens the item screen and records Pass as the mode to come back to.
			if(GUI.Button(itemBtnRect,"",itemStyle))
			{
				Config.currentMode=GameMode.Item;
				Config.prevMode=GameMode.Pass;
			}
		}
	}
	
	//计算
	void GetResult()
	{
		int baseMoney=0;//基础金币
		int baseScore=0;//基础分数
		List<int> levelArray=null;
		
		// Picks the world's status list by level band: 0-14, 15-29, 30-44 and 45-60, so the last
		// world holds 16 levels.
		if(Config.currentLevel<=14)
		{
			levelArray=Config.world_one_status;
		}else if(Config.currentLevel>14&&Config.currentLevel<=29)
		{
			levelArray=Config.world_two_status;
		}else if(Config.currentLevel>29&&Config.currentLevel<=44)
		{
			levelArray=Config.world_three_status;
		}else if(Config.currentLevel>44&&Config.currentLevel<=60)
		{
			levelArray=Config.world_four_status;
		}
		
		// Each case grants its crystal bonus and writes status cystalCount + 1 only when the
		// stored status is lower, so a replay that does not improve earns only the base reward
		// below; level 60 opens no next level.
		switch(Config.cystalCount)
		{
		case 1:
			// The list is indexed by level minus (currentWorld - 1) * 15, so level 20 in world 2
			// reads entry 5.
			if(levelArray[Config.currentLevel-(Config.currentWorld-1)*15]<2)
			{
				if(Config.currentLevel!=60)
				{
					MissionComplete(Config.currentLevel,"2");
					MissionComplete(Config.currentLevel+1,"1");
				}else
				{
					MissionComplete(Config.currentLevel,"2");
				}
				//加分
				baseScore+=100+(Config.currentLevel+20);
				baseMoney+=5+(Config.currentLevel+5);
			}
			
			break;
		case 2:
			if(levelArray[Config.currentLevel-(Config.currentWorld-1)*15]<3)
			{
				//加分
				baseScore+=220+(Config.currentLevel+20);
				baseMoney+=10+(Config.currentLevel+7);
				
				if(Config.currentLevel!=60)
				{
				MissionComplete(Config.currentLevel,"3");
				MissionComplete(Config.currentLevel+1,"1");
				}else
				{
					MissionComplete(Config.currentLevel,"3");
				}
			}
			break;
		case 3:
			if(levelArray[Config.currentLevel-(Config.currentWorld-1)*15]<4)
			{
				//加分
				baseScore+=350+(Config.currentLevel+20);
				baseMoney+=15+(Config.currentLevel+10);
				
				if(Config.currentLevel!=60)
				{
				MissionComplete(Config.currentLevel,"4");
				MissionComplete(Config.currentLevel+1,"1");
				}else
				{
					MissionComplete(Config.currentLevel,"4");
				}
			}
			break;
		}
		
		//通关奖励 分数
		baseScore+=300+(Config.currentLevel*10+100);
		
		//通关时间影响分数
		baseScore-=((int)invTime);
		// Clear bonus and time penalties: one score point per second and one coin per 10 seconds.
		// Example, level 10 first cleared with 3 crystals in 95.5 s: score 380 + 500 - 95 = 785,
		// money 35 + 40 - 9 = 66.
		baseMoney+=(20+(Config.currentLevel+10));
		baseMoney-=((int)(invTime/10));
		if(baseMoney<=0)
			baseMoney=Random.Range(5,11);
		score=baseScore;
		totalScore+=score;
		GameData.SetInt(GameKey.Score.ToString(),totalScore);
		//结果计算，包含通关记录跟分数计算
		// LianjinBili starts at 1 (no bonus) and each upgrade adds 0.1, as GUIStorage writes it.
		gold=(int)(baseMoney+baseMoney*(GameData.GetFloat(GameKey.LianjinBili.ToString(),1)-1));
		//金币计算
		totalGold=GameData.GetInt(GameKey.Gold.ToString());
		// With LianjinBili at 1.5, the 66 coins above become (int)(66 + 33) = 99, added to the
		// stored gold total.
		totalGold+=gold;
		GameData.SetInt(GameKey.Gold.ToString(),totalGold);
		GameData.Flush();
		// Kept only for the bonus percentage in the gold label.
		upBili=GameData.GetFloat(GameKey.LianjinBili.ToString(),1)-1;
	}
	
	//存储游戏关卡状态
	void MissionComplete(int currentLevel,string levelStatus)
	{
		// Opening the next level leaves it as it is when it is open or cleared already.
		List<int>[] worlds={Config.world_one_status,Config.world_two_status,Config.world_three_status,Config.world_four_status};
		// Levels 0-14 map to world 0 and so on, with Mathf.Min folding level 60 into world 3 at
		// entry 15.
		int world=Mathf.Min(currentLevel/15,3);
		if(levelStatus=="1"&&worlds[world][currentLevel-world*15]>0) return;
		string lvl=string.Empty;
		string newLvl=string.Empty;
		string completeLvl=string.Empty;
		// Each world's saved string holds one digit per level separated by '#', so a level's digit
		// sits at twice its index within the world (level 17 is index 2, character 4); that
		// character is removed and the new status inserted in its place, which works only for
		// single-character statuses.
		if(currentLevel<=14)
		{
			lvl=GameData.GetString(GameDataKey.First_World.ToString());
			newLvl=lvl.Remove(currentLevel*2,1);
			completeLvl=newLvl.Insert(currentLevel*2,levelStatus);
			GameData.SetString(GameDataKey.First_World.ToString(),completeLvl);
			string[] lvlstatus= lvl.Split(new char[]{'#'});
			// Parsed from the string read before the write, so it holds the previous status.
			currentLevelStatus=int.Parse(lvlstatus[currentLevel]);
		}else if(currentLevel>14&&currentLevel<=29)
		{
			lvl=GameData.GetString(GameDataKey.Second_World.ToString());
			newLvl=lvl.Remove(currentLevel*2-30,1);
			completeLvl=newLvl.Insert(currentLevel*2-30,levelStatus);
			GameData.SetString(GameDataKey.Second_World.ToString(),completeLvl);
			string[] lvlstatus=lvl.Split(new char[]{'#'});
			currentLevelStatus=int.Parse(lvlstatus[currentLevel-15]);
		}else if(currentLevel>29&&currentLevel<=44)
		{
			lvl=GameData.GetString(GameDataKey.Third_World.ToString());
			newLvl=lvl.Remove(currentLevel*2-60,1);
			completeLvl=newLvl.Insert(currentLevel*2-60,levelStatus);
			GameData.SetString(GameDataKey.Third_World.ToString(),completeLvl);
			string[] lvlstatus=lvl.Split(new char[]{'#'});
			currentLevelStatus=int.Parse(lvlstatus[currentLevel-30]);
		}else if(currentLevel>44&&currentLevel<=60)
		{
			lvl=GameData.GetString(GameDataKey.Fouth_World.ToString());
			newLvl=lvl.Remove(currentLevel*2-90,1);
			completeLvl=newLvl.Insert(currentLevel*2-90,levelStatus);
			GameData.SetString(GameDataKey.Fouth_World.ToString(),completeLvl);
			string[] lvlstatus=lvl.Split(new char[]{'#'});
			currentLevelStatus=int.Parse(lvlstatus[currentLevel-45]);
		}
	}
	
	public void LevelUp()
	{
		// Play time in seconds since Config.levelStartTime, which GetResult uses for its
		// penalties; each call adds to the saved score and gold totals, so call it once per clear.
		invTime=Time.time-Config.levelStartTime;
		GetResult();
	}
	
	

}
