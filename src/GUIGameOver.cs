/*
 * Draws the game-over screen while Config.currentMode is GameOver: a full-screen mask, a title, a
 * panel and three image buttons. Start computes every rectangle once, from each texture's pixel
 * size times the GUIConfig scale factors. OnGUI only draws and handles clicks. Replay resets the
 * task system, with a separate reset for world 5. Menu destroys people and monsters and loads
 * WaitScene. Item switches to Item mode.
 */
using UnityEngine;

public class GUIGameOver : MonoBehaviour {
    //GUI

    public Texture2D maskBg;

    public Texture2D gameoverBg;

    public Texture2D replayBtn;

    public Texture2D menuBtn;

    public Texture2D itemBtn;

    public Texture2D gameovertitle;

    //rect

    private Rect gameoverBgRect;

    private Rect replayBtnRect;

    private Rect menuBtnRect;

    private Rect itemBtnRect;

    private Rect maskBgRect;

    private Rect gameovertitleRect;

    //style

    public GUIStyle replayStyle;

    public GUIStyle menuStyle;

    public GUIStyle itemStyle;

	// Use this for initialization
	void Start () {
        // Must run before the rects below, which read the static scale factors it sets.
        GUIConfig.GetGUIConfig();

        maskBgRect = new Rect(0,0,Screen.width,Screen.height);
        gameoverBgRect = new Rect((Screen.width - gameoverBg.width * GUIConfig.scaleX) / 2,(Screen.height - gameoverBg.height * GUIConfig.scaleY) /2 , gameoverBg.width * GUIConfig.scaleX, gameoverBg.height * GUIConfig.scaleX);
        // Replay and menu share one row 5 scaled units below the panel, mirrored around the screen
        // centre: with 100-pixel buttons at scale 1 on a 1280-wide screen, menu spans 460 to 560
        // and replay 720 to 820.
        replayBtnRect = new Rect(Screen.width / 2 + replayBtn.width * 0.8f * GUIConfig.scaleX, gameoverBgRect.y + gameoverBgRect.height + 5 * GUIConfig.scaleY, replayBtn.width * GUIConfig.scaleX, replayBtn.height * GUIConfig.scaleX);
        menuBtnRect = new Rect(Screen.width / 2 - menuBtn.width * 1.8f * GUIConfig.scaleX, replayBtnRect.y, menuBtn.width * GUIConfig.scaleX, menuBtn.height * GUIConfig.scaleX);
        // Centred horizontally, 5 scaled units above the replay row's top.
        itemBtnRect = new Rect((Screen.width - itemBtn.width * GUIConfig.scaleX)/2, replayBtnRect.y - 5 * GUIConfig.scaleY, itemBtn.width * GUIConfig.scaleX, itemBtn.height * GUIConfig.scaleX);
        gameovertitleRect = new Rect((Screen.width - gameovertitle.width * GUIConfig.scaleX)/2,20 * GUIConfig.scaleY,gameovertitle.width * GUIConfig.scaleX,gameovertitle.height * GUIConfig.scaleX);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        if (Config.currentMode == GameMode.GameOver) {
            GUI.DrawTexture(maskBgRect,maskBg);
            GUI.DrawTexture(gameovertitleRect, gameovertitle);
            GUI.DrawTexture(gameoverBgRect, gameoverBg);
            // Buttons have no text; their images come from the public styles.
            if (GUI.Button(replayBtnRect, string.Empty, replayStyle)) {
                if (Config.currentWorld != 5) {
                    ComponentFactory.taskSystem.Reset();
                } else {
                    ComponentFactory.taskSystem.ResetXuese();
                }
            }
            if (GUI.Button(menuBtnRect, string.Empty, menuStyle)){
                Config.backScene = 0;
                ComponentFactory.taskSystem.DestoryPersonAndMonster();
                Config.sceneStatus = 1;
                Application.LoadLevel("WaitScene");
            }
            if (GUI.Button(itemBtnRect, string.Empty, itemStyle)) {
                Config.currentMode = GameMode.Item;
                Config.prevMode = GameMode.GameOver;
            }
            
        }
    }
}
