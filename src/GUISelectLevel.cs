/*
 * Draws the level grid for the current world with Unity's immediate-mode GUI while
 * Config.currentMode is SelectLevel. On the first OnGUI frame in that mode it picks the world's
 * status list and calls LoadLevelRes to load textures and styles and lay out every tile rectangle.
 * Leaving the mode sets isFirst again, so the next entry reloads. Tiles 0 to 11 sit on the visible
 * page, and later tiles start one screen width to the right. The arrow buttons set isMove, and
 * Update then slides every tile, star and label rect by offectX each frame until the other page
 * lines up. Clicking an unlocked tile sets Config.currentLevel and loads "WaitScene".
 */
using UnityEngine;
using System.Collections.Generic;

public class GUISelectLevel : MonoBehaviour {
	private Texture2D selectLevelMainBg; 
	private Texture2D levelBg;
	private Texture2D levelItemBg;
	private Texture2D levelItemLockBg;
	private Texture2D normalStar;
	private Texture2D completeStar;
	private Texture2D back;
	private Texture2D left;
	private Texture2D right;
	public Font baseFont;
	
	private GUIStyle backStyle;
	private GUIStyle leftStyle;
	private GUIStyle rightStyle;
	private GUIStyle levelStyle;
	private GUIStyle levelText;
	private Rect selectLevelMainBgRect;
	private Rect levelBgRect;
	/// <summary>
	/// These arrays hold room for 20 tiles, but levelNum is 15 or 16, so only the first levelNum
	/// entries are filled and read.
	/// </summary>
	private Rect[] levelItemBgRect = new Rect[20];
	private Rect[] levelStarOneRect = new Rect[20];	
	private Rect[] levelStarTwoRect = new Rect[20];
	private Rect[] levelStarThreeRect = new Rect[20];
	private Rect[] levelTextRect = new Rect[20];
	private Rect backRect;
	private Rect leftRect;
	private Rect rightRect;	
	
	/// <summary>
	/// Running grid offsets in unscaled units, used only while LoadLevelRes builds the layout; they
	/// are multiplied by GUIConfig scale when turned into rects.
	/// </summary>
	private int postion_x;
	private int postion_y;
	/// <summary>
	/// Slide step per frame. LoadLevelRes resets it to 50 and then multiplies it by
	/// GUIConfig.scaleX.
	/// </summary>
	private int offectX = 50;
	/// <summary>
	/// 0 while tiles 0 to 11 are on screen, 1 while tiles from 12 on are on screen; it changes only
	/// when a slide finishes.
	/// </summary>
	private int page;
	
	private bool isMove;
	/// <summary>
	/// The x of tile 0 on page 0, recorded during layout; Update uses it as the stop point for both
	/// slide directions.
	/// </summary>
	private float offectRect;
	
	/// <summary>
	/// Per-tile status for the current world: 0 locked, 1 open with no stars drawn, 2 to 4 open
	/// with one to three lit stars. It is assigned a Config list reference, not a copy.
	/// </summary>
	private List<int> currentList = new List<int>();
	
	private int levelNum;
	
	private bool isFirst = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Sliding runs only on this screen; isMove is set by the arrow buttons in OnGUI.
		if(Config.currentMode == GameMode.SelectLevel)
		{
			// Going from page 0 to page 1 moves every rect left by offectX per frame.
			if(isMove && page == 0)
			{
				for(int i=0;i<levelNum;i++)
					{
						levelItemBgRect[i].Set(levelItemBgRect[i].xMin - offectX,levelItemBgRect[i].yMin,levelItemBgRect[i].width,levelItemBgRect[i].height);
						levelStarOneRect[i].Set(levelStarOneRect[i].xMin - offectX,levelStarOneRect[i].yMin,levelStarOneRect[i].width,levelStarOneRect[i].height);
						levelStarTwoRect[i].Set(levelStarTwoRect[i].xMin - offectX,levelStarTwoRect[i].yMin,levelStarTwoRect[i].width,levelStarTwoRect[i].height);
						levelStarThreeRect[i].Set(levelStarThreeRect[i].xMin - offectX,levelStarThreeRect[i].yMin,levelStarThreeRect[i].width,levelStarThreeRect[i].height);
						levelTextRect[i].Set(levelTextRect[i].xMin - offectX,levelTextRect[i].yMin,levelTextRect[i].width,levelTextRect[i].height);
					}
				
				// Tile 12 was laid out one screen width right of tile 0, so page 1 is in place
				// once tile 0 has moved one width left. The check runs after the move, so the end
				// can pass the target: for example, a width of 1280 with a step of 50 stops after
				// 26 frames, at 1300 px.
				if(levelItemBgRect[0].xMin <= offectRect - Screen.width)
				{
					isMove = false;
					page = 1;
				}
			}
			else if(isMove && page == 1)
			{
				// Mirror of the forward slide: every rect moves right until tile 0 is back at or
				// past offectRect.
				for(int i=0;i<levelNum;i++)
					{
						levelItemBgRect[i].Set(levelItemBgRect[i].xMin + offectX,levelItemBgRect[i].yMin,levelItemBgRect[i].width,levelItemBgRect[i].height);
						levelStarOneRect[i].Set(levelStarOneRect[i].xMin + offectX,levelStarOneRect[i].yMin,levelStarOneRect[i].width,levelStarOneRect[i].height);
						levelStarTwoRect[i].Set(levelStarTwoRect[i].xMin + offectX,levelStarTwoRect[i].yMin,levelStarTwoRect[i].width,levelStarTwoRect[i].height);
						levelStarThreeRect[i].Set(levelStarThreeRect[i].xMin + offectX,levelStarThreeRect[i].yMin,levelStarThreeRect[i].width,levelStarThreeRect[i].height);
						levelTextRect[i].Set(levelTextRect[i].xMin + offectX,levelTextRect[i].yMin,levelTextRect[i].width,levelTextRect[i].height);
					}
				
				if(levelItemBgRect[0].xMin >= offectRect )
				{
					isMove = false;
					page = 0;
				}
			}
		}
		
	}
	
	void OnGUI()
	{		
		if(Config.currentMode == GameMode.SelectLevel)
		{
			// Resources and layout are built once per entry into this mode, not every GUI pass.
			if(isFirst)
            {
                // A world number other than 1 to 4 leaves currentList as it was before.
                switch (Config.currentWorld)
                {
                    case 1:
                        currentList = Config.world_one_status;
                        break;
                    case 2:
                        currentList = Config.world_two_status;
                        break;
                    case 3:
                        currentList = Config.world_three_status;
                        break;
                    case 4:
                        currentList = Config.world_four_status;
                        break;
                }
                LoadLevelRes();
                isFirst = false; 
            }
			// Immediate-mode GUI paints in call order, so the backgrounds come first and the tiles
			// draw over them.
			GUI.DrawTexture(selectLevelMainBgRect,selectLevelMainBg);
			GUI.DrawTexture(levelBgRect,levelBg);
			
			// This switches the mode only; the else branch below resets isFirst on the next pass.
			if(GUI.Button(backRect,string.Empty,backStyle))
			{
				Config.currentMode = GameMode.SelectWorld;
			}
			
			for(int i=0;i<levelNum;i++)
			{
				// A locked tile is only a texture, with no button, no stars and no number.
				if(currentList[i] == 0)
				{
					GUI.DrawTexture(levelItemBgRect[i],levelItemLockBg);
				}
				else if(currentList[i] == 1)
				{
					if(GUI.Button(levelItemBgRect[i],string.Empty, levelStyle))
					{					
						// The level index is global across worlds, at 15 per world: in world 3,
						// tile 4 gives 4 + 2 * 15 = 34. For world 1 the formula would also give i.
						if(Config.currentWorld != 1)
						{
							Config.currentLevel = i + (Config.currentWorld - 1) * 15;
						}
						else
						{
							Config.currentLevel = i;
						}
						Config.sceneStatus =0;
						// This loads the scene by name; nothing else on this screen runs after the
						// switch.
						Application.LoadLevel("WaitScene");
					}
				}
				else if(currentList[i] == 2)
				{
					if(GUI.Button(levelItemBgRect[i],string.Empty, levelStyle))
					{					
						if(Config.currentWorld != 1)
						{
							Config.currentLevel = i + (Config.currentWorld - 1) * 15;
						}
						else
						{
							Config.currentLevel = i;
						}
						Config.sceneStatus =0;
						Application.LoadLevel("WaitScene");
					}
					
					// The lit stars match the status: status 2 lights one, 3 lights two and 4
					// lights three.
					GUI.DrawTexture(levelStarOneRect[i],completeStar);
					GUI.DrawTexture(levelStarTwoRect[i],normalStar);
					GUI.DrawTexture(levelStarThreeRect[i],normalStar);
				}
				else if(currentList[i] == 3)
				{
					if(GUI.Button(levelItemBgRect[i],string.Empty, levelStyle))
					{					
						if(Config.currentWorld != 1)
						{
							Config.currentLevel = i + (Config.currentWorld - 1) * 15;
						}
						else
						{
							Config.currentLevel = i;
						}
						Config.sceneStatus =0;
						Application.LoadLevel("WaitScene");
					}
					
					GUI.DrawTexture(levelStarOneRect[i],completeStar);
					GUI.DrawTexture(levelStarTwoRect[i],completeStar);
					GUI.DrawTexture(levelStarThreeRect[i],normalStar);	
				}
				else if(currentList[i] == 4)
				{
					if(GUI.Button(levelItemBgRect[i],string.Empty, levelStyle))
					{					
						if(Config.currentWorld != 1)
						{
							Config.currentLevel = i + (Config.currentWorld - 1) * 15;
						}
						else
						{
							Config.currentLevel = i;
						}
						Config.sceneStatus =0;
						Application.LoadLevel("WaitScene");
					}
					
					GUI.DrawTexture(levelStarOneRect[i],completeStar);
					GUI.DrawTexture(levelStarTwoRect[i],completeStar);
					GUI.DrawTexture(levelStarThreeRect[i],completeStar);	
				}
				
				if(currentList[i] != 0)
				{
					// The label shows a 1-based number, so tile 0 reads "1".
					GUI.Label(levelTextRect[i],(i+1).ToString(),levelText);
				}
			}
			
			// The left button acts only from page 1 and the right button only from page 0; a press
			// in any other state does nothing.
			if(GUI.Button(leftRect,string.Empty,leftStyle))
			{
				if(page == 1)
				{
					isMove = true;
				}
			}
			if(GUI.Button(rightRect,string.Empty,rightStyle))
			{
				if(page == 0)
				{
					isMove = true;
				}
			}
		}
		else
		{
			// Any other mode re-arms the one-time load for the next visit.
			isFirst = true;
		}
	}
	
	void LoadLevelRes()
	{
		// The slide state is reset so each entry starts on page 0 with the unscaled step, before
		// it is rescaled below.
		postion_x = 0;
		postion_y = 0;
		offectX = 50;
		offectRect = 0;
		page = 0;
		isMove = false;
		
		selectLevelMainBg = Resources.Load("Textures/SelectLevel/select_bg") as Texture2D;
		levelBg = Resources.Load("Textures/SelectLevel/select_kuang") as Texture2D;
		// Tile and lock textures are picked per world by appending the world number to the path.
		levelItemBg = Resources.Load("Textures/SelectLevel/level" + Config.currentWorld) as Texture2D;
		levelItemLockBg = Resources.Load("Textures/SelectLevel/lock_level"+Config.currentWorld) as Texture2D;
		normalStar = Resources.Load("Textures/SelectLevel/star_normal") as Texture2D;
		completeStar = Resources.Load("Textures/SelectLevel/star_light") as Texture2D;
		back = Resources.Load("Textures/SelectLevel/backbtn") as Texture2D;
		left = Resources.Load("Textures/SelectLevel/left") as Texture2D;
		right = Resources.Load("Textures/SelectLevel/right") as Texture2D;
		
		backStyle = new GUIStyle();
		backStyle.normal.background = back;
		backStyle.active.background = Resources.Load("Textures/SelectLevel/backbtnpress") as Texture2D;
		leftStyle = new GUIStyle();
		leftStyle.normal.background = left;
		leftStyle.active.background = Resources.Load("Textures/SelectLevel/left_press") as Texture2D;
		rightStyle = new GUIStyle();
		rightStyle.normal.background = right;
		rightStyle.active.background = Resources.Load("Textures/SelectLevel/right_press") as Texture2D;
		levelStyle = new GUIStyle();
		levelStyle.normal.background = levelItemBg;
		levelStyle.active.background = Resources.Load("Textures/SelectLevel/level"+Config.currentWorld+"_press") as Texture2D;
		levelText = new GUIStyle();
		// This uses whatever GUIConfig.scaleX holds at this point, since GUIConfig.GetGUIConfig()
		// runs further down.
		levelText.fontSize = (int)(70 * GUIConfig.scaleX);
		levelText.alignment = TextAnchor.MiddleCenter;		
		levelText.fontStyle = FontStyle.Bold;
		levelText.font = baseFont;
		
		// World 4 shows 16 tiles and every other world shows 15, which decides how many entries
		// the loops below fill.
		levelNum = Config.currentWorld == 4?16:15;
		
		switch(Config.currentWorld)
		{
		case 1:
			levelText.normal.textColor = new Color(1.0f,205.0f/255.0f,30.0f/255.0f,1);
			break;
		case 2:
			levelText.normal.textColor = new Color(69.0f/255.0f,121.0f/255.0f,200.0f/255.0f,1);
			break;
		case 3:
			levelText.normal.textColor = new Color(1.0f,241.0f/255.0f,80.0f/255.0f,1);
			break;
		case 4:
			levelText.normal.textColor = new Color(58.0f/255.0f,17.0f/255.0f,17.0f/255.0f,1);
			break;
		}
		
		// The scale values must be current before the rects below are built, because every size
		// and offset uses them.
		GUIConfig.GetGUIConfig();
		
		offectX = (int)(offectX * GUIConfig.scaleX);
		
		selectLevelMainBgRect = new Rect(0,0,Screen.width,Screen.height);
		levelBgRect = new Rect(Screen.width/10.0f,Screen.height/8.0f,levelBg.width * GUIConfig.scaleX,levelBg.height * GUIConfig.scaleY);
		backRect = new Rect(Screen.width/40.0f,Screen.height/80.0f,back.width * GUIConfig.scaleX,back.height * GUIConfig.scaleY);
		leftRect = new Rect(Screen.width/70.0f,Screen.height/2.0f,left.width * GUIConfig.scaleX,left.height * GUIConfig.scaleY);
		// The right arrow starts at about 91% of the screen width (1/1.1), and both arrows sit at
		// mid-height.
		rightRect = new Rect(Screen.width/1.1f,Screen.height/2.0f,right.width * GUIConfig.scaleX,right.height * GUIConfig.scaleY);		
		
		// Grid: tile i < 12 is in column i % 4 and row i / 4, 190 units apart in x and 200 in y
		// from tile 0. Tile 6, for example, ends with postion_x 380 and postion_y 200.
		for(int i=0;i<levelNum;i++)
		{
			if(i < 12)
			{
				if(i % 4 == 0)
				{
					if(i == 0)
					{
						levelItemBgRect[0] = new Rect(Screen.width/4.9f,Screen.height/5.5f,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);
						// Every other page-0 tile is placed relative to tile 0, and Update stops
						// slides against this x.
						offectRect = levelItemBgRect[0].xMin;
					}
					else
					{
						postion_y += 200;
						postion_x = 0;
						levelItemBgRect[i] = new Rect(levelItemBgRect[0].xMin,levelItemBgRect[0].yMin + postion_y * GUIConfig.scaleY,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);	
					}
				}
				else
				{
					postion_x += 190;
					levelItemBgRect[i] = new Rect(levelItemBgRect[0].xMin + postion_x * GUIConfig.scaleX,levelItemBgRect[0].yMin + postion_y * GUIConfig.scaleY,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);	
				}
			}
			else if( i >= 12 && i < levelNum)
			{
				if(i % 4 == 0)
				{
					if(i == 12)
					{
						// Page 1 restarts the offsets, with tile 12 placed one full screen width
						// right of tile 0's position. With 15 or 16 tiles, this page holds a
						// single row.
						postion_x = 0;
						postion_y = 0;
						levelItemBgRect[i] = new Rect(Screen.width + Screen.width/4.9f,Screen.height/5.5f,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);	
					}
					else
					{
						postion_y += 200;
						postion_x = 0;
						levelItemBgRect[i] = new Rect(levelItemBgRect[12].xMin,levelItemBgRect[12].yMin + postion_y * GUIConfig.scaleY,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);	
					}
				}
				else
				{
					postion_x += 190;
					levelItemBgRect[i] = new Rect(levelItemBgRect[12].xMin + postion_x * GUIConfig.scaleX,levelItemBgRect[12].yMin + postion_y * GUIConfig.scaleY,levelItemBg.width * GUIConfig.scaleX,levelItemBg.height * GUIConfig.scaleY);	
				}
			}
			// Three stars sit side by side along the tile's lower edge, starting 30 scaled units
			// in and 10 units above the bottom.
			levelStarOneRect[i] = new Rect(levelItemBgRect[i].xMin + 30 * GUIConfig.scaleX,levelItemBgRect[i].yMax - 10 * GUIConfig.scaleY,normalStar.width * GUIConfig.scaleX,normalStar.height * GUIConfig.scaleY);
			levelStarTwoRect[i] = new Rect(levelStarOneRect[i].xMax,levelStarOneRect[i].yMin,normalStar.width * GUIConfig.scaleX,normalStar.height * GUIConfig.scaleY);
			levelStarThreeRect[i] = new Rect(levelStarTwoRect[i].xMax,levelStarTwoRect[i].yMin,normalStar.width * GUIConfig.scaleX,normalStar.height * GUIConfig.scaleY);
			// The number label is a 100 by 100 scaled box, 30 units right of and 40 units below
			// the tile's top-left corner.
			levelTextRect[i] = new Rect(levelItemBgRect[i].xMin + 30 * GUIConfig.scaleX,levelItemBgRect[i].yMin + 40 * GUIConfig.scaleY,100 * GUIConfig.scaleX,100 * GUIConfig.scaleY);
			
		}
	}
	
	/// <summary>
	/// This nulls the texture fields only; the GUIStyles built in LoadLevelRes keep their own
	/// background references.
	/// </summary>
	void ClearMemory()
	{
		selectLevelMainBg = null;
		levelBg = null;
		levelItemBg = null;
		levelItemLockBg = null;
		normalStar = null;
		completeStar = null;
		back = null;
		left = null;
		right = null;
	}		
}
