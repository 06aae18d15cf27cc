/*
 * Shows the help screens for Config.currentWorld while the game is in Help mode, and starts play
 * when the user skips. Worlds other than 5 show two pages placed one screen width apart. A
 * horizontal touch drag moves between them: Update picks the direction and RectMove shifts the
 * rectangles each frame until the target page is reached. Those worlds also offer a rune-info
 * overlay that opens and closes with two buttons. World 5 shows a single image chosen by
 * Config.currentLevel. init2DUI runs in Start and loads the textures and builds the rectangles and
 * styles that OnGUI draws with.
 */
using UnityEngine;

public class GUIHelp : MonoBehaviour {
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;

    /// <summary>
    /// Loaded by init2DUI from Resources; in world 5 only mainBg, skipBtn, skipBtnOn and bloodhelp
    /// are loaded and the rest stay null.
    /// </summary>
    private Texture2D mainBg;

    private Texture2D normalhelp1;

    private Texture2D normalhelp2;

    private Texture2D bloodhelp;

    private Texture2D runeInfoBtn;

    private Texture2D runeInfoBtnOn;

    private Texture2D skipBtn;

    private Texture2D skipBtnOn;

    private Texture2D helpPage1;

    private Texture2D helpPage1On;

    private Texture2D helpPage2;

    private Texture2D helpPage2On;

    private Texture2D runeInfo;

    private Texture2D closeBtn;

    private Texture2D closeBtnOn;

    /// <summary>
    /// Page one's rectangle; it starts covering the screen and RectMove slides it horizontally.
    /// </summary>
    private Rect mainRect;

    /// <summary>
    /// Page two's rectangle, starting one screen width to the right, just off-screen, and moved in
    /// step with mainRect so the pages stay adjacent.
    /// </summary>
    private Rect mainRect1;

    /// <summary>
    /// Placed on page two and moved with the pages, so the button comes into view only after
    /// sliding to page two.
    /// </summary>
    private Rect runeInfoRect;

    private Rect skipRect;

    private Rect num1Rect;

    private Rect num2Rect;
    
    /// <summary>
    /// Fixed rectangle centred on the screen for the rune-info overlay; it does not move with the
    /// pages.
    /// </summary>
    private Rect runeInfoBGRect;

    private Rect closeBtnRect;

    private GUIStyle runeInfoStyle;

    private GUIStyle skipBtnStyle;

    private GUIStyle closeBtnStyle;

    private Vector2 touchDelta; //记录当前触摸移动的距离

    /// <summary>
    /// True while the rune-info overlay is open; OnGUI then hides the page content, indicators and
    /// rune-info button.
    /// </summary>
    private bool isDisplay = false;

    /// <summary>
    /// Per-frame slide step, set in Start to Screen.width / 32, so a full slide takes about 32
    /// frames; on a 1280-wide screen each step is 40 pixels.
    /// </summary>
    private float offect;

    private int page = 1; //说明文件的页码 1 为第一页  2为第二页'

    private int status; //0 为停止动作 1为向左移动 2为向右移动   用状态来判断向左还是向右刷屏

	// Use this for initialization
	void Start () {
        init2DUI();
        offect = Screen.width / 32f;
	}
	
	// Update is called once per frame
	void Update () {
        // Because && binds tighter than ||, F12 triggers this on any platform, while Escape does
        // only on Android. The steps match the skip button in OnGUI.
        if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F12)){
            if(Config.currentMode == GameMode.Help){
                Clear();
                Config.CameraInit();
                ComponentFactory.instance = null;
                ComponentFactory.GetInstance();
                if (Config.currentWorld != 5) {
                    ComponentFactory.taskSystem.startPlay();
                } else {
                    ComponentFactory.taskSystem.startPlayXuese();
                }
            }
        }

        if (Config.currentMode == GameMode.Help) {
            // Only the first touch is read, and only while it moves: a leftward delta targets page
            // two, a rightward one page one. page changes at once, so the indicator updates before
            // the slide ends, and a reversed drag mid-slide just flips the direction.
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    touchDelta = Input.GetTouch(0).deltaPosition;
                    if (touchDelta.x < 0) {
                        status = 1;
                        page = 2;
                    } else if (touchDelta.x > 0) {
                        status = 2;
                        page = 1;
                    }
                }
            }
            // World 5 has a single page, so no sliding runs there.
            if (status != 0 && Config.currentWorld != 5) {
                RectMove();
            }
        }
	}

    void OnGUI() {
        if (Config.currentMode == GameMode.Help) {
            // Drawn first so every later texture renders over it.
            GUI.DrawTexture(mainRect, mainBg);
            if (Config.currentWorld != 5) {
                // With the overlay open, both pages show only the plain background, with the
                // rune-info panel and close button drawn on top.
                if (isDisplay) {
                    GUI.DrawTexture(mainRect1, mainBg);
                    GUI.DrawTexture(runeInfoBGRect,runeInfo);
                    if (GUI.Button(closeBtnRect, string.Empty, closeBtnStyle)) {
                        isDisplay = false;
                    }
                } else {
                    GUI.DrawTexture(mainRect, normalhelp1);
                    GUI.DrawTexture(mainRect1, mainBg);
                    GUI.DrawTexture(mainRect1, normalhelp2);

                    // The highlighted indicator follows page, which Update sets from the drag
                    // direction.
                    if (page == 1) {
                        GUI.DrawTexture(num1Rect, helpPage1On);
                        GUI.DrawTexture(num2Rect, helpPage2);
                    } else {
                        GUI.DrawTexture(num1Rect, helpPage1);
                        GUI.DrawTexture(num2Rect, helpPage2On);
                    }

                    if (GUI.Button(runeInfoRect, string.Empty, runeInfoStyle)) {
                        isDisplay = true;
                    }
                }
            } else {
                GUI.DrawTexture(mainRect, bloodhelp);
            }
            // Skip is drawn in every world and last, so it sits over all other textures; Clear
            // drops the textures before play starts.
            if (GUI.Button(skipRect, string.Empty, skipBtnStyle)) {
                Clear();
                Config.CameraInit();
                ComponentFactory.instance = null;
                ComponentFactory.GetInstance();
                if (Config.currentWorld != 5) {
                    ComponentFactory.taskSystem.startPlay();
                } else {
                    ComponentFactory.taskSystem.startPlayXuese();
                }
            }
        }
    }

    private void init2DUI() {
        // Sets the static scale factors that every rect below depends on.
        GUIConfig.GetGUIConfig();
        mainBg = Resources.Load("Textures/Help/help_bg") as Texture2D;
        skipBtn = Resources.Load("Textures/Help/help_btn_tiaoguo") as Texture2D;
        skipBtnOn = Resources.Load("Textures/Help/help_btn_tiaoguo_on") as Texture2D;
        // Worlds 1 to 4 load the same textures except normalhelp2. World 5 loads only bloodhelp,
        // picked by Config.currentLevel 0 to 3; any other level leaves it null. A world outside 1
        // to 5 loads none of these.
        switch (Config.currentWorld) {
            case 1:
                normalhelp1 = Resources.Load("Textures/Help/help_xianjing") as Texture2D;
                normalhelp2 = Resources.Load("Textures/Help/help_yuansu_chengbao") as Texture2D;
                runeInfoBtn = Resources.Load("Textures/Help/help_btn_shuoming") as Texture2D;
                runeInfoBtnOn = Resources.Load("Textures/Help/help_btn_shuoming_on") as Texture2D;
                runeInfo = Resources.Load("Textures/Help/fuwen_bg") as Texture2D;
                closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
                closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
                helpPage1 = Resources.Load("Textures/Help/help_page1") as Texture2D;
                helpPage1On = Resources.Load("Textures/Help/help_page1_on") as Texture2D;
                helpPage2 = Resources.Load("Textures/Help/help_page2") as Texture2D;
                helpPage2On = Resources.Load("Textures/Help/help_page2_on") as Texture2D;
                break;
            case 2:
                normalhelp1 = Resources.Load("Textures/Help/help_xianjing") as Texture2D;
                normalhelp2 = Resources.Load("Textures/Help/help_yuansu_shamo") as Texture2D;
                runeInfoBtn = Resources.Load("Textures/Help/help_btn_shuoming") as Texture2D;
                runeInfoBtnOn = Resources.Load("Textures/Help/help_btn_shuoming_on") as Texture2D;
                runeInfo = Resources.Load("Textures/Help/fuwen_bg") as Texture2D;
                closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
                closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
                helpPage1 = Resources.Load("Textures/Help/help_page1") as Texture2D;
                helpPage1On = Resources.Load("Textures/Help/help_page1_on") as Texture2D;
                helpPage2 = Resources.Load("Textures/Help/help_page2") as Texture2D;
                helpPage2On = Resources.Load("Textures/Help/help_page2_on") as Texture2D;
                break;
            case 3:
                normalhelp1 = Resources.Load("Textures/Help/help_xianjing") as Texture2D;
                normalhelp2 = Resources.Load("Textures/Help/help_yuansu_bingxue") as Texture2D;
                runeInfoBtn = Resources.Load("Textures/Help/help_btn_shuoming") as Texture2D;
                runeInfoBtnOn = Resources.Load("Textures/Help/help_btn_shuoming_on") as Texture2D;
                runeInfo = Resources.Load("Textures/Help/fuwen_bg") as Texture2D;
                closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
                closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
                helpPage1 = Resources.Load("Textures/Help/help_page1") as Texture2D;
                helpPage1On = Resources.Load("Textures/Help/help_page1_on") as Texture2D;
                helpPage2 = Resources.Load("Textures/Help/help_page2") as Texture2D;
                helpPage2On = Resources.Load("Textures/Help/help_page2_on") as Texture2D;
                break;
            case 4:
                normalhelp1 = Resources.Load("Textures/Help/help_xianjing") as Texture2D;
                normalhelp2 = Resources.Load("Textures/Help/help_yuansu_huoshan") as Texture2D;
                runeInfoBtn = Resources.Load("Textures/Help/help_btn_shuoming") as Texture2D;
                runeInfoBtnOn = Resources.Load("Textures/Help/help_btn_shuoming_on") as Texture2D;
                runeInfo = Resources.Load("Textures/Help/fuwen_bg") as Texture2D;
                closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
                closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
                helpPage1 = Resources.Load("Textures/Help/help_page1") as Texture2D;
                helpPage1On = Resources.Load("Textures/Help/help_page1_on") as Texture2D;
                helpPage2 = Resources.Load("Textures/Help/help_page2") as Texture2D;
                helpPage2On = Resources.Load("Textures/Help/help_page2_on") as Texture2D;
                break;
            case 5:
                switch (Config.currentLevel) {
                    case 0:
                        bloodhelp = Resources.Load("Textures/Help/help_boss_chengbao") as Texture2D;
                        break;
                    case 1:
                        bloodhelp = Resources.Load("Textures/Help/help_boss_shamo") as Texture2D;
                        break;
                    case 2:
                        bloodhelp = Resources.Load("Textures/Help/help_boss_bingxue") as Texture2D;
                        break;
                    case 3:
                        bloodhelp = Resources.Load("Textures/Help/help_boss_huoshan") as Texture2D;
                        break;


                }
                break;
        }
        

        mainRect = new Rect(0, 0, Screen.width, Screen.height);
        mainRect1 = new Rect(Screen.width, 0, Screen.width, Screen.height);
        // Anchored 200 scaled units in from the right edge and 130 up from the bottom; at scale 1
        // on 1280 by 800 it sits at (1080, 670).
        skipRect = new Rect(Screen.width - 200 * GUIConfig.scaleX, Screen.height - 130 * GUIConfig.scaleY, skipBtn.width * GUIConfig.scaleX, skipBtn.height * GUIConfig.scaleY);
        // Guarded because these rects read the sizes of textures that world 5 never loads.
        if (Config.currentWorld != 5) {
            // x = 2 * Screen.width - 150 scaled units puts the button 150 units inside page two's
            // right edge.
            runeInfoRect = new Rect(Screen.width * 2 - 150 * GUIConfig.scaleX, 70 * GUIConfig.scaleY, runeInfoBtn.width * GUIConfig.scaleX, runeInfoBtn.height * GUIConfig.scaleY);
            // Centred on the screen; width / 2 is integer division, so an odd texture width rounds
            // down before scaling.
            runeInfoBGRect = new Rect(Screen.width / 2 - runeInfo.width / 2 * GUIConfig.scaleX, Screen.height / 2 - runeInfo.height / 2 * GUIConfig.scaleY, runeInfo.width * GUIConfig.scaleX, runeInfo.height * GUIConfig.scaleY);
            // num1 is centred horizontally and num2 begins at num1's right edge, both 100 scaled
            // units above the bottom.
            num1Rect = new Rect(Screen.width / 2 - helpPage1.width / 2 * GUIConfig.scaleX, Screen.height - 100 * GUIConfig.scaleY, helpPage1.width * GUIConfig.scaleX, helpPage1.height * GUIConfig.scaleY);
            num2Rect = new Rect(Screen.width / 2 + helpPage1.width / 2 * GUIConfig.scaleX, Screen.height - 100 * GUIConfig.scaleY, helpPage1On.width * GUIConfig.scaleX, helpPage1On.height * GUIConfig.scaleY);
            // Centred on the overlay's top-right corner, so the close button straddles the panel's
            // edge.
            closeBtnRect = new Rect(
                runeInfoBGRect.xMax - closeBtn.width/2 * GUIConfig.scaleX,
                runeInfoBGRect.yMin - closeBtn.height/2 * GUIConfig.scaleY,
                closeBtn.width * GUIConfig.scaleX,
                closeBtn.height * GUIConfig.scaleY
            );
        }
        
        //样式
        runeInfoStyle = new GUIStyle();
        // Only normal and active states are set, so each button shows its On texture while
        // pressed; in world 5 the rune and close styles get null backgrounds.
        runeInfoStyle.normal.background = runeInfoBtn;
        runeInfoStyle.active.background = runeInfoBtnOn;
        skipBtnStyle = new GUIStyle();
        skipBtnStyle.normal.background = skipBtn;
        skipBtnStyle.active.background = skipBtnOn;
        closeBtnStyle = new GUIStyle();
        closeBtnStyle.normal.background = closeBtn;
        closeBtnStyle.active.background = closeBtnOn;
    }

    /// <summary>
    /// Advances the slide one step per call; Update calls it every frame while status is nonzero.
    /// Leftward stops once mainRect reaches -Screen.width, rightward once mainRect1 is back at
    /// Screen.width. The bound is checked before stepping, so on a 1280-wide screen 32 steps of 40
    /// reach -1280 and a 33rd call only resets status to 0.
    /// </summary>
    private void RectMove() {
        if (status == 1) {
            if (mainRect.xMin > -Screen.width) {
                mainRect.Set(mainRect.xMin - offect, 0, Screen.width, Screen.height);
                mainRect1.Set(mainRect1.xMin - offect, 0, Screen.width, Screen.height);
                runeInfoRect.Set(runeInfoRect.xMin - offect, runeInfoRect.yMin, runeInfoRect.width, runeInfoRect.height);
            } else {
                status = 0;
            }
        } else if (status == 2) {
            if (mainRect1.xMin < Screen.width) {
                mainRect.Set(mainRect.xMin + offect, 0, Screen.width, Screen.height);
                mainRect1.Set(mainRect1.xMin + offect, 0, Screen.width, Screen.height);
                runeInfoRect.Set(runeInfoRect.xMin + offect, runeInfoRect.yMin, runeInfoRect.width, runeInfoRect.height);
            } else {
                status = 0;
            }
        }
    }

    /// <summary>
    /// Releases this component's references to the help textures; the GUIStyles built in init2DUI
    /// keep their own references to the button textures.
    /// </summary>
    private void Clear() {
        mainBg = null;
        skipBtn = null;
        skipBtnOn = null;
        normalhelp1 = null;
        normalhelp2 = null;
        runeInfoBtn = null;
        runeInfoBtnOn = null;
        runeInfo = null;
        closeBtn = null;
        closeBtnOn = null;
        helpPage1 = null;
        helpPage1On = null;
        helpPage2 = null;
        helpPage2On = null;
    }
}
