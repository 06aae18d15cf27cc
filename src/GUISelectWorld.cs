/*
 * Runs a world-selection screen in Unity: Update turns a mouse release into a raycast from this
 * object's camera onto five spawned world models, and MoveCamera tweens the camera toward the
 * clicked world and records it in Config.currentWorld. OnGUI then draws that world's description
 * panel and an enter button, or a locked gray button. Two flags link the methods: isMove is true
 * while the camera sits at a world, and isFirst stays true until InitRes has loaded textures and
 * built layout rects. OnGUI sets isFirst back to true once the mode leaves SelectWorld, so
 * re-entering the screen rebuilds everything.
 */
using UnityEngine;
public class GUISelectWorld : MonoBehaviour
{

    /// <summary>
    /// Reused for each click raycast rather than created locally.
    /// </summary>
    Ray  ray;
    RaycastHit hit;
  
    /// <summary>
    /// The camera's position at Start, used as the tween target when the player zooms back out.
    /// </summary>
    Vector3 camearCurrentVector;
    //  进来是否为第一次的时候
    bool isFirst =true;
 
    /// <summary>
    /// These hold the loaded prefabs, not the spawned copies. They stay non-null after the first
    /// InitRes, because ClearMemory never clears them, so the worlds are spawned only once.
    /// </summary>
    GameObject castleWorld;
    GameObject dustWorld;
    GameObject iceWorld;
    GameObject fireWorld;
    GameObject bloodWorld;
    GameObject planeBg;

    /// <summary>
    /// Screen-space rects, built in InitRes from Screen size and GUIConfig scale factors.
    /// </summary>
    Rect descRect;
    Rect playBtnRect;
    Rect backRect;
    Rect titleRect;
    Rect detailRect;
    Rect CystalBgRect;
    Rect CystalTextRect;

    /// <summary>
    /// True while the camera is at a world. A click then zooms out instead of picking another
    /// world.
    /// </summary>
    bool isMove=false;
    //  文本描述框的背景texture
    Texture2D descBG;
    Texture2D playBtn;
    Texture2D playBtnOn;
    Texture2D playBtnBlack;
    Texture2D backBtn;
    Texture2D backBtnOn;
    Texture2D CystalBg;
    GUIStyle descTextStyle;
    GUIStyle bloodTextStyle;
    GUIStyle playBtnStyle;
    GUIStyle backBtnStyle;
    GUIStyle titleStyle;
    GUIStyle CystalTextStyle;


    /// <summary>
    /// The camera stays disabled until InitRes enables it on the first SelectWorld frame.
    /// </summary>
    void Start()
    {
        camearCurrentVector = camera.transform.position;
        camera.enabled = false;
		 // planeBg starts null, so each Start spawns the background once.
		 if (planeBg == null)
		 {
			 planeBg = Resources.Load("SelectWorld/SelectWorldBg") as GameObject;
	        	    Instantiate(planeBg,planeBg.transform.position, planeBg.transform.rotation);
		 }
    }

    void Update()
    {
        if (Config.currentMode == GameMode.SelectWorld)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // With the camera at its overview position, a click picks a world.
                if (!isMove)
                {
                    ray = camera.ScreenPointToRay(Input.mousePosition);
                    //  从ScreenPoint射出一条射线
                    if (Physics.Raycast (ray, out hit))
                    {
                               
                        // Instantiate names copies after their prefab with "(Clone)" appended, so
                        // these cases match the instances spawned in InitRes.
                        switch (hit.collider.gameObject.name)
                        {
                            case "world1(Clone)":
                                MoveCamera(1);
                                // Each case moves the clicked instance to a fixed spot near the
                                // camera target MoveCamera picks. For world 1 the camera ends
                                // about 10.5 units above it and 8.25 units toward negative z.
                                hit.collider.gameObject.transform.position = new Vector3(-3045.686f, 3.46f, 14.25377f);
                                break;
                            case "world2(Clone)":
                                MoveCamera(2);
                                hit.collider.gameObject.transform.position = new Vector3(-3027.327f, 4.81f, 3.313004f);
                                break;
                            case "world3(Clone)":
                                MoveCamera(3);
                                hit.collider.gameObject.transform.position = new Vector3(-3018.28f, 4.18f, 22.7513f);
                                break;
                            case "world4(Clone)":
                                MoveCamera(4);
                                hit.collider.gameObject.transform.position = new Vector3(-3011f, 5.49f, 2.535899f);
                                break;
                            case "world5(Clone)":
                                MoveCamera(5);
                                hit.collider.gameObject.transform.position = new Vector3(-2990.051f, 6.699999f, 19.22487f);
                                break;
                        }
                    }

                }
                // A mouse-up on the Enter button is left for OnGUI, which runs after Update.
                else if (!playBtnRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
                {
                    // Returns the camera over 2 seconds, then stops the selected world's rotation
                    // animation.
                    iTween.MoveTo(camera.gameObject, camearCurrentVector, 2);
                    isMove = false;

                    WorldSelectAnim anim = GameObject.Find("world"+Config.currentWorld+"(Clone)").gameObject.GetComponent("WorldSelectAnim") as WorldSelectAnim;
                      
                    anim.isRotationAnim = false;
                    anim.PlayAnim(true);
                }
            }

            // Runs after click handling, so resources load on the first SelectWorld frame.
            if (isFirst)
            {
                InitRes();
                isFirst = false;
            }
        }
       
    }
	/// <summary>
	/// Draws only after InitRes has run (!isFirst), because the rects and styles are unset before
	/// that.
	/// </summary>
	void  OnGUI()
	{
        if (Config.currentMode == GameMode.SelectWorld && !isFirst)
        {
            // Back returns to HomePage and frees textures. Next frame the else branch sets
            // isFirst, so InitRes reloads them on re-entry.
            if (GUI.Button(backRect, string.Empty, backBtnStyle))
            {
                Config.currentMode = GameMode.HomePage;
                ClearMemory();
            }

            GUI.DrawTexture(CystalBgRect, CystalBg);
            GUI.Label(CystalTextRect,"x "+Config.currentStone.ToString(), CystalTextStyle);
			
			// The description panel and enter button appear only while zoomed in on a world.
			if (isMove)
			{
                    GUI.DrawTexture(descRect, descBG);
	                switch (Config.currentWorld)
	                {
	                    case 1:
	                        GUI.Label(titleRect, "梅林城堡", titleStyle);
	                        GUI.Label(detailRect, "魔法师的聚集地，这是一个美丽安宁的地方，在这里诞生出了很多很多强大的魔法师，但是现在邪恶的黑暗势力开始蠢蠢欲动了。为了保卫家园的安宁，年轻的魔法师们都要经过严格的训练，杰克作为其中的一员正在努力的通过试炼考核他和其他魔法师一样誓死保卫自己的家园。", descTextStyle);
	                        break;
	                    case 2:
	                        GUI.Label(titleRect, "奥丁斯沙漠", titleStyle);
	                        GUI.Label(detailRect, "又称死亡沙漠，无穷无尽的沙漠看不到尽头，很多人自从进入沙漠后就没有活着走出来过。魔法师们为了消灭黑暗势力，必须经过此地，杰克因为出色的表现被魔法师协会选中，他将和其他同伴一起穿过这边沙漠。", descTextStyle);
	                        break;
	                    case 3:
	                        GUI.Label(titleRect, "尖啸冰川", titleStyle);
	                        GUI.Label(detailRect, "一个十分恐怖的地方，黑暗势力的先头部队就驻扎这里，这里常年积雪寸草不生，冰川的裂缝成为了天然的陷阱。魔法师们为了不惊动敌人必须悄悄的通过此地，杰克首当其冲成为了探路者。", descTextStyle);
	                        break;
	                    case 4:
	                        GUI.Label(titleRect, "炼狱熔岩", titleStyle);
	                        GUI.Label(detailRect, "黑暗势力的大本营，这里存在着无数嗜血的怪物，它们已经开始蠢蠢欲动了，前方已经发来了魔法师大军来袭的消息，它们知道和魔法师大战的日子已经不远了，它们已经准备好了迎接这场最终的战斗。", descTextStyle);
	                        break;
	                    case 5:
	                        GUI.Label(titleRect, "血色试炼", titleStyle);
	                        GUI.Label(detailRect, "在这里存在着无穷无尽的怪物，杰克为了通过试炼必须依靠地形和手中的符文来击杀最终BOSS，为了能够获得强大的魔法，他需要不断的训练自己，这样才能参加魔法师大军对黑暗势力的战斗。\n进入条件：魔法钥匙1把，若魔法宝石收集达180颗，则可永久进入。", descTextStyle);
	                        break;
	                }
					// Worlds 1 to 4 hand off to level selection in the same scene. World 5 loads a
					// separate scene.
					if (Config.currentWorld != 5)
					{
	                    if (GUI.Button(playBtnRect,string.Empty, playBtnStyle))
                        {
                            Config.currentMode = GameMode.SelectLevel;
                            Config.isAutoFloor = true;
						    camera.enabled = false;
                            ClearMemory();
                        }
					}
					else
					{
						// World 5 opens with 180 or more stones, or with at least one stored
						// KeyFull. For example, 150 stones and one key shows the button, and
						// pressing it spends the key. With 200 stones, no key is spent.
						if (Config.currentStone >= 180 || GameData.GetInt(GameKey.KeyFull.ToString(),0)>0)
                        {
                            if (GUI.Button(playBtnRect, string.Empty, playBtnStyle))
                            {
                                if (Config.currentStone < 180)
                                {
                                    ComponentFactory.taskSystem.ReduceCollection(GameKey.KeyFull.ToString(), 1);
                                }
                                Config.sceneStatus = 0;
								Application.LoadLevel("WaitScene");
								Config.currentLevel = 0;
								Config.isAutoFloor = true;
                            }
                        }
                        else
                        {
							// The locked state draws a plain gray texture that cannot be clicked.
							GUI.DrawTexture(playBtnRect,playBtnBlack);
                        }
					}
				
			}

        }
        else
        {
            // Any mode other than SelectWorld re-arms initialization for the next visit.
            isFirst = true;
        }
		
	}

    // 移动镜头达到指定位置
    void MoveCamera(int world)
    {
        // Each world has a fixed camera target reached in 2 seconds. A number outside 1 to 5
        // leaves isMove and currentWorld unchanged.
        switch (world)
        {
            case 1:
                iTween.MoveTo(camera.gameObject, new Vector3(-3045f,14f,6f), 2);
                isMove = true;
                Config.currentWorld = 1;
                break;
            case 2:
                iTween.MoveTo(camera.gameObject, new Vector3(-3027.4f, 13.2f, -5.6f), 2);
                isMove = true;
                Config.currentWorld = 2;
                break;
            case 3:
                iTween.MoveTo(camera.gameObject, new Vector3(-3018, 15, 14), 2);
                isMove = true;
                Config.currentWorld = 3;
                break;
            case 4:
                iTween.MoveTo(camera.gameObject, new Vector3(-3011, 15, -5), 2);
                isMove = true;
                Config.currentWorld = 4;
                break;
            case 5:
                iTween.MoveTo(camera.gameObject, new Vector3(-2990, 16, 10), 2);
                isMove = true;
                Config.currentWorld = 5;
                break;
        }
        // Runs for every world number, so a world instance named for it must exist or this throws.
        WorldSelectAnim anim = GameObject.Find("world" + world + "(Clone)").gameObject.GetComponent("WorldSelectAnim") as WorldSelectAnim;

        // Starts rotating the selected world. Update's zoom-out turns this off again.
        anim.isRotationAnim = true;
        anim.PlayAnim(false);
    }

    /// <summary>
    /// Enables the camera and spawns the worlds once. It reloads only the textures that are null,
    /// which includes those cleared by ClearMemory, then recomputes all rects and styles from the
    /// current screen size.
    /// </summary>
    void InitRes()
    {
        camera.enabled = true;
        if (castleWorld == null)
        {
            castleWorld = Resources.Load("SelectWorld/world1") as GameObject;
            Instantiate(castleWorld,castleWorld.transform.position, castleWorld.transform.rotation);
        }

        if (dustWorld == null)
        {
            dustWorld = Resources.Load("SelectWorld/world2") as GameObject;
            Instantiate(dustWorld,dustWorld.transform.position, dustWorld.transform.rotation);
        }

        if (iceWorld == null)
        {
            iceWorld = Resources.Load("SelectWorld/world3") as GameObject;
            Instantiate(iceWorld,iceWorld.transform.position,iceWorld.transform.rotation);
        }

        if (fireWorld == null)
        {
            fireWorld = Resources.Load("SelectWorld/world4") as GameObject;
            Instantiate(fireWorld,fireWorld.transform.position, fireWorld.transform.rotation);
        }

        if (bloodWorld == null)
        {
            bloodWorld = Resources.Load("SelectWorld/world5") as GameObject;
            Instantiate(bloodWorld,bloodWorld.transform.position,bloodWorld.transform.rotation);
        }
        // Called before the layout below, which reads GUIConfig.scaleX and scaleY.
        GUIConfig.GetGUIConfig();


        if (descBG == null)
        {
            descBG = Resources.Load("Textures/SelectWorld/textBg") as Texture2D;
        }

        if (playBtn == null)
        {
            playBtn = Resources.Load("Textures/SelectWorld/world_btn_enter") as Texture2D;
        }
        if (playBtnOn == null)
        {
            playBtnOn = Resources.Load("Textures/SelectWorld/world_btn_enter_on") as Texture2D;
        }
        if (playBtnBlack == null)
        {
            playBtnBlack = Resources.Load("Textures/SelectWorld/world_btn_enter_gray") as Texture2D;
        }

        if (backBtn == null)
        {
            backBtn = Resources.Load("Textures/SelectLevel/backbtn") as Texture2D;
        }

        if (backBtnOn == null)
        {
            backBtnOn = Resources.Load("Textures/SelectLevel/backbtnpress") as Texture2D;
        }

        if (CystalBg == null)
        {
            CystalBg = Resources.Load("Textures/SelectWorld/cystle") as Texture2D;
        }
        

        // The back button goes in the top-left corner. On an 800x480 screen it sits at x=20, y=6.
        backRect = new Rect(Screen.width / 40f, Screen.height / 80f, backBtn.width * GUIConfig.scaleX, backBtn.height * GUIConfig.scaleY);
		// The panel is centered horizontally and ends 60 scaled pixels above the bottom.
		// descBG.width/2 is integer-divided before scaling, so an 800-wide screen with a 600-wide
		// texture at scale 1 gives x = 400 - 300 = 100.
		descRect = new Rect(Screen.width/2-descBG.width/2 * GUIConfig.scaleX, Screen.height - (descBG.height + 60) * GUIConfig.scaleY, descBG.width * GUIConfig.scaleX, descBG.height * GUIConfig.scaleY);
        // The title is a 50-wide box centered on screen, 20 below the panel top.
        titleRect = new Rect((Screen.width - 50*GUIConfig.scaleX) / 2, descRect.y + 20 * GUIConfig.scaleY, 50*GUIConfig.scaleX, 40 * GUIConfig.scaleY);
        // The text takes 80% of the panel width, centered, and 70% of its height.
        detailRect = new Rect((Screen.width - descRect.width * 0.8f) / 2, titleRect.y + 20 * GUIConfig.scaleY, descRect.width * 0.8f, descRect.height*0.7f);
        // The enter button is right-aligned inside the panel with a 30 margin, its top 50 above
        // the text area's bottom. Update reads this rect to ignore clicks on the button.
        playBtnRect = new Rect(descRect.x+descRect.width - playBtn.width*GUIConfig.scaleX - 30*GUIConfig.scaleX, detailRect.y+detailRect.height-50*GUIConfig.scaleY, playBtn.width*GUIConfig.scaleX, playBtn.height*GUIConfig.scaleY);
        // The crystal icon sits near the right edge. Its count label starts 10 scaled pixels past
        // the icon's right side.
        CystalBgRect = new Rect(Screen.width - (CystalBg.width + 150) * GUIConfig.scaleX, 10 * GUIConfig.scaleY, CystalBg.width * GUIConfig.scaleX, CystalBg.height * GUIConfig.scaleY);
        CystalTextRect = new Rect(CystalBgRect.xMax + 10 * GUIConfig.scaleX, CystalBgRect.yMin+20*GUIConfig.scaleY, CystalBgRect.width, CystalBgRect.height);
        descTextStyle = new GUIStyle();
        // Font sizes follow the vertical scale, so 23 at scale 1 becomes 34 at scale 1.5.
        descTextStyle.fontSize = (int)(23 * GUIConfig.scaleY);
        descTextStyle.alignment = TextAnchor.MiddleLeft;
        descTextStyle.normal.textColor = Color.white;
        descTextStyle.fontStyle = FontStyle.Bold;
        descTextStyle.wordWrap = true;

        CystalTextStyle = new GUIStyle();
        CystalTextStyle.fontSize = (int)(40 * GUIConfig.scaleY);
        CystalTextStyle.alignment = TextAnchor.MiddleLeft;
        CystalTextStyle.normal.textColor = Color.white;
        CystalTextStyle.fontStyle = FontStyle.Bold;

        bloodTextStyle = new GUIStyle();
        bloodTextStyle.fontSize = (int)(25 * GUIConfig.scaleY);
        bloodTextStyle.alignment = TextAnchor.MiddleLeft;
        bloodTextStyle.normal.textColor = Color.red;
        bloodTextStyle.fontStyle = FontStyle.Bold;
        bloodTextStyle.wordWrap = true;

        // Button styles swap to the "on" texture while pressed.
        playBtnStyle = new GUIStyle();
        playBtnStyle.normal.background = playBtn;
        playBtnStyle.active.background = playBtnOn;

        backBtnStyle = new GUIStyle();
        backBtnStyle.normal.background = backBtn;
        backBtnStyle.active.background = backBtnOn;

        titleStyle = new GUIStyle();
        titleStyle.fontSize = (int)(30 * GUIConfig.scaleY);
        titleStyle.alignment = TextAnchor.MiddleCenter;
        titleStyle.normal.textColor = Color.white;
        titleStyle.fontStyle = FontStyle.Bold;
    }

    /// <summary>
    /// Clears only these five textures, so InitRes reloads them later. playBtnBlack and CystalBg
    /// stay loaded. UnloadUnusedAssets can then free the assets that nothing else still references.
    /// </summary>
    void ClearMemory()
    {
        descBG = null;
        playBtn = null;
        playBtnOn = null;
        backBtn = null;
        backBtnOn = null;
        Resources.UnloadUnusedAssets();
    }
}
