/*
 * Draws the blood-mode stage result screen with Unity's immediate-mode GUI, in one of two layouts
 * chosen by Config.currentMode: a defeat screen with a frame-by-frame death animation, or a
 * victory screen listing rolled rewards. OnGUI calls initView once per visit, gated by isFirst, to
 * load textures and lay out rects scaled by GUIConfig. Update animates only after that flag is
 * cleared. On defeat, replay needs Config.currentStone of at least 180 or one KeyFull key. Without
 * either, a dialog sells keys for gold and, if gold is short, offers a coin pack through an
 * Android activity call. GoldResult takes the coins granted and completes the pending key
 * purchase; the flags isDialogPay and isIab pick which dialog layer OnGUI draws.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;


public class GUIBloodGameOver : MonoBehaviour {

	public Texture2D meskBg, nextBtn, nextOnBtn, itemBtn, itemOnBtn, meunBtn, meunOnBtn, replayBtn, replayOnBtn;

	public Font textFont, acheFont;
	
	private Texture2D bockBg;
		
	private Texture2D title;

    private Texture2D textChenghao, textKill, textTime, textItem;

	private Texture2D goldBg;

	private Texture2D keyBg;

	private Texture2D personBg;

	private Texture2D bossIcon;

	private Texture2D dialogPayBg2, dialogPayBg, itemFullKey;
	
	private Texture2D dialogPayReduceBtn,dialogPayAddBtn, dialogNoBtn, dialogNoBtnPress, dialogYesBtn, dialogYesBtnPress;

	private Texture2D hitBg, buyBg;

	private Texture2D mo9Btn, mo9BtnOn, alipyBtn, alipyBtnOn, closeBtn, closeBtnOn,hite_kuang;

	/// <summary>
	/// Filled in the same order as bossItemList is enumerated, so index i matches bossItemRect[i]
	/// and itemNumRect[i] in the pass screen's drawing loop.
	/// </summary>
	private List<BossItem> itemTexture;
	
	/// <summary>
	/// Every asset under Textures/DeadAnim, loaded by initView for the defeat screen. Each element
	/// is cast to Texture2D when drawn. Update parks the index at 4 once the sequence ends, so the
	/// folder must hold at least five frames.
	/// </summary>
	private Object[] deadAnim;
		
	private Rect meskBgRect, bockBgRect, titleRect, textChenghaoRect, textTimeRect, textItemRect, nextBtnRect, 
	itemBtnRect, menuBtnRect, replayBtnRect,goldBgRect, goldNumRect,keyRect,keyNumRect, textChenghaoTextRect,
	textTimeTextRect, deadAnimRect, personBgRect, bossIconRect, bossSayRect, dialogPayMaskRect, dialogPayBgRect,
	itemIconRect, itemPriceRect, dialogPayReduceBtnRect, dialogPayAddBtnRect, dialogNoRect, dialogYesRect, 
	itemCountRect, buyTextRect,buyBgRect, priceTextRect, mo9BtnRect, alipyBtnRect, closeBtnRect;

	private GUIStyle nextStyle, itemStyle, menuStyle, replayStyle, fontStyle, numStyle, chenghaoStyle,dialogYesStyle,
	dialogNoStyle, itemPriceStyle, itemCountStyle,buyTextStyle,buyNumStyle,mo9BtnStyle,alipyBtnStyle,closeBtnStyle,
	buyPriceTextStyle;
	
	private Rect[] bossItemRect,itemNumRect;
	
	/// <summary>
	/// Static, and rebuilt from empty each time the pass screen is set up. Keys are texture names
	/// under Textures/Storage and values are the counts granted; the keys also stop the same reward
	/// from being granted twice in one roll.
	/// </summary>
	public static Dictionary<string,int> bossItemList;
	
	private string itemName,chenghao;
	
	/// <summary>
	/// itemNum is set by EnToCn as a side effect and read by addList straight after the call.
	/// goldNum is the rolled gold reward shown on the pass screen.
	/// </summary>
	private int itemNum, goldNum;

	/// <summary>
	/// Seconds spent in the level, captured once on the first pass-screen frame, so the shown time
	/// stays fixed afterwards.
	/// </summary>
	private float invTime;
	
	/// <summary>
	/// Time.time of the last death-animation frame change; Update compares against it to step every
	/// 0.3 seconds.
	/// </summary>
	private float changeTextureTime;
	
	/// <summary>
	/// Index into deadAnim that OnGUI draws. Update advances it and OnGUI reads it, and it is reset
	/// to 0 when the screen is left.
	/// </summary>
	private int textureIndex;
	
	private string bossSay;

	/// <summary>
	/// isAnim stops the death animation once it has played. isDialogPay replaces the defeat screen
	/// with the key-purchase dialog. isIab swaps that dialog for the coin top-up prompt.
	/// </summary>
	private bool isAnim, isDialogPay, isIab;

	/// <summary>
	/// payCount is the text behind the key-count field, checked and clamped on every OnGUI pass.
	/// coins holds the pack size chosen by invPrice, and the top-up Yes button matches on it.
	/// </summary>
	string payCount="5",
	 		coins="0";
	
	/// <summary>
	/// Gold cost of the keys currently requested: the count times Config.MagicKey, recomputed on
	/// each dialog pass and reused by GoldResult.
	/// </summary>
	int payTotal = 0;
	string price, desc;
	
	private bool isFrist;
	
	private bool isBuy;

	/// <summary>
	/// True until initView has run for the current visit. Update waits on it because deadAnim is
	/// null before then.
	/// </summary>
	private bool isFirst = true;
	
	// Use this for initialization	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The animation runs only after OnGUI has loaded deadAnim, so this test must keep its
		// !isFirst guard.
		if (Config.currentMode == GameMode.BloodGameOver && !isFirst) 
		{
			if ((Time.time - changeTextureTime) > 0.3f && !isAnim) 
			{
				changeTextureTime = Time.time;
				textureIndex++;
				// After the last frame, the index is held at frame 4 and the game is frozen with
				// timeScale 0. Time.time stops advancing while frozen, and isAnim stops the
				// stepping either way. The Yes paths of the purchase dialog set timeScale back to
				// 1.
				if (textureIndex >= deadAnim.Length) 
				{
					textureIndex = 4;
					isAnim = true;
					Time.timeScale = 0;
				}
			}
		}
	}
	
	void OnGUI() 
	{
		if (Config.currentMode == GameMode.BloodGameOver) 
		{
			// Layout depends on Screen size and the loaded textures, so it is built on the first
			// GUI pass of each visit, not in Start.
			if (isFirst)
			{
				initView();
				isFirst = false;
			}
			// With the purchase dialog open, the defeat screen and its buttons are not drawn, so
			// they cannot be clicked underneath it.
			if (!isDialogPay)
			{
				GUI.DrawTexture(meskBgRect, meskBg);

				GUI.DrawTexture(bockBgRect, bockBg);

				GUI.DrawTexture(personBgRect, personBg);
				
				GUI.DrawTexture(titleRect, title);
				
				GUI.DrawTexture(bossIconRect, bossIcon);
				
				GUI.DrawTexture(deadAnimRect, (Texture2D)deadAnim[textureIndex]);
				
				GUI.Label(bossSayRect, bossSay, chenghaoStyle);

				// Leaving for the menu resets the scene flags, removes the player and monsters,
				// and saves GameData before loading WaitScene.
				if (GUI.Button(menuBtnRect, string.Empty, menuStyle))
				{
					Config.backScene=0;
					ComponentFactory.taskSystem.DestoryPersonAndMonster();
					Config.sceneStatus = 1;
					GameData.Flush();
					Application.LoadLevel("WaitScene");
				}
				// A replay is free with Config.currentStone of at least 180. Otherwise it spends
				// one KeyFull key, and with neither the purchase dialog opens.
				if (GUI.Button(replayBtnRect, string.Empty, replayStyle))
				{
	                if (Config.currentStone >= 180 || GameData.GetInt(GameKey.KeyFull.ToString(),0) > 0)
	                {
	                    // The key is consumed only when the stone count alone does not allow a
	                    // replay. For example, 200 stones with 3 keys replays without using a key.
	                    if (Config.currentStone < 180)
						{
	                        ComponentFactory.taskSystem.ReduceCollection(GameKey.KeyFull.ToString(), 1);
						}

	                    ComponentFactory.taskSystem.ResetXuese();
	                }
	                else
	                {
						isDialogPay = true;
	                }
				}
			}
			else
			{

				// Reuses the full-screen mask texture as a dimmer under the dialog.
				GUI.DrawTexture(dialogPayMaskRect, meskBg);

				if(!isIab){

	                GUI.DrawTexture(dialogPayBgRect, dialogPayBg2);

	                GUI.DrawTexture(dialogPayBgRect, dialogPayBg);

	                GUI.DrawTexture(itemIconRect, itemFullKey);
	                // Normalizes whatever the text field held on the previous pass before it is
	                // parsed. "0123" trims to "123", which is longer than two digits, so it
	                // becomes "99". "000" parses to 0 and becomes "1". "" or "a" fails the digit
	                // check and falls back to "5". Every int.Parse below therefore sees a value
	                // from 1 to 99.
	                if (Regex.IsMatch(payCount, "^[0-9]+$"))
	                {
	                    if (payCount.TrimStart('0').Length > 2)
	                    {
	                        payCount = "99";
	                    }
	                    else if (int.Parse(payCount) < 1)
	                    {
	                        payCount = "1";
	                    }
	                }
	                else
	                {
	                    payCount = "5";
	                }
					// For example, payCount "3" gives payTotal = 3 × Config.MagicKey, cast to int;
					// the label on the next line shows the same product.
					payTotal =(int) (int.Parse(payCount) * Config.MagicKey);

	                GUI.Label(itemPriceRect, (int.Parse(payCount)* Config.MagicKey).ToString(), itemPriceStyle);

	                // The field's edit is applied here but only checked on the next pass. A typed
	                // value is clamped one frame later.
	                payCount = GUI.TextField(itemCountRect, payCount, itemCountStyle);


	                // The minus and plus buttons do not clamp. "1" minus one gives "0", which the
	                // next pass turns back into "1". "99" plus one gives "100", which the next
	                // pass turns back into "99".
	                if (GUI.Button(dialogPayReduceBtnRect, dialogPayReduceBtn, GUIStyle.none))
	                {
						payCount =  (int.Parse(payCount) - 1).ToString();

	                }
	                if (GUI.Button(dialogPayAddBtnRect, dialogPayAddBtn, GUIStyle.none))
	                {
						payCount =  (int.Parse(payCount) + 1).ToString();
	                }
	                if (GUI.Button(dialogNoRect, string.Empty, dialogNoStyle))
	                {
	                    isDialogPay = false;
	                }
	                // Buys the keys with stored gold when there is enough. Otherwise it sizes a
	                // coin pack from the shortfall and switches to the top-up prompt.
	                if (GUI.Button(dialogYesRect, string.Empty, dialogYesStyle))
	                {
	                    int myGold = GameData.GetInt(GameKey.Gold.ToString());
	                    // payTotal was computed earlier in this same pass, before the field and
	                    // buttons could change payCount, so the gold check uses the price shown on
	                    // screen.
	                    if (myGold >= payTotal)
	                    {

	                        ComponentFactory.taskSystem.ReduceGold(payTotal);
	                        ComponentFactory.taskSystem.AddCollection(GameKey.KeyFull.ToString(), int.Parse(payCount));
	                        isDialogPay = false;
	                        Time.timeScale =1;
	                    }
	                    else
	                    {
							// invPrice must run before isIab is set, because the prompt drawn on
							// the next pass shows its desc and the Yes button reads its coins.
							invPrice(payTotal,  myGold);
							isIab = true;
	                    }
	                }

				}else{

					if(!isBuy){
					
						GUI.DrawTexture(dialogPayBgRect, hitBg);

						GUI.Label(buyTextRect, "金币购买", buyTextStyle);

						GUI.Label(dialogPayBgRect, "快速购买?\n"+desc, buyNumStyle);
						if(GUI.Button(dialogNoRect, string.Empty, dialogNoStyle))
						{
							isIab = false;
						}
						if(GUI.Button(dialogYesRect, string.Empty, dialogYesStyle))
						{
							// Each pack size from invPrice maps to its own pay code. Any other
							// coins value makes Yes do nothing.
							if(coins.Equals("1000")){
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_01");
							}else if(coins.Equals("2500")){
							
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_02");
							}else if(coins.Equals("4000")){
							
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_03");
							}else if(coins.Equals("6500")){
							
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_04");
							}else if(coins.Equals("13000")){
							
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_05");
							}else if(coins.Equals("30000")){
							
								buyForCMCC("BloodGameOver", "PAY_CODE_PLACEHOLDER_06");
							}
						}
					}
				}
			}
		} 
		else if (Config.currentMode == GameMode.BloodGamePass) 
		{
			// On the first pass-screen frame, initView also rolls and grants the rewards through
			// addList, so this gate is what keeps the rewards from being granted on every frame.
			if (isFirst)
			{
				initView();
				// Elapsed level time, measured from Config.levelStartTime when the pass screen
				// first appears.
				invTime = Time.time - Config.levelStartTime;
				isFirst = false;
			}
			
			GUI.DrawTexture(meskBgRect, meskBg);
			
			GUI.DrawTexture(bockBgRect, bockBg);
			
			GUI.DrawTexture(titleRect, title);
			
			GUI.DrawTexture(textChenghaoRect, textChenghao);
			
			GUI.DrawTexture(textTimeRect, textTime);
			
			GUI.DrawTexture(textItemRect, textItem);
			
			if (GUI.Button(menuBtnRect, string.Empty, menuStyle))
			{
				Config.backScene=0;
				ComponentFactory.taskSystem.DestoryPersonAndMonster();
				Config.sceneStatus = 1;
				GameData.Flush();
				Application.LoadLevel("WaitScene");
			}
			
			// Opens the item screen and records this mode as the one to return to. Because of the
			// final else below, isFirst stays false, so coming back shows the same rewards.
			if (GUI.Button(itemBtnRect, string.Empty, itemStyle))
			{
				Config.currentMode = GameMode.Item;
				Config.prevMode = GameMode.BloodGamePass;
			}
			
			// Only levels 0 to 2 have a next stage. On level 3 the button does nothing.
			if (GUI.Button(nextBtnRect, string.Empty, nextStyle)) 
			{
				if (Config.currentLevel < 3)
				{
					Config.sceneStatus = 3;
					Application.LoadLevel("WaitScene");
				}
			}
			
			GUI.Label(textChenghaoTextRect, chenghao, chenghaoStyle);
			
			// The integer cast binds before the division. For example, 125.7 seconds gives 125/60
			// = 2 and 125%60 = 5, shown as "2 : 5" with no zero padding.
			GUI.Label(textTimeTextRect, ((int)invTime/60) + " : " + ((int)invTime%60), chenghaoStyle);
			
			GUI.DrawTexture(goldBgRect, goldBg);
			
			GUI.Label(goldNumRect, "x"+goldNum, fontStyle);
			
			GUI.DrawTexture(keyRect, keyBg);
			
			// Always shows one key, matching the single KeyFull that addList grants.
			GUI.Label(keyNumRect, "x1", fontStyle);
			
			// bossItemList, itemTexture and both rect arrays are filled together in initView, so
			// they share this count.
			for(int i = 0 ; i< bossItemList.Count;i++)
			{
				GUI.DrawTexture(bossItemRect[i], itemTexture[i].GetTexture());
				GUI.Label(itemNumRect[i], "x" + itemTexture[i].GetNum(), numStyle);
			}
		}
		// The rune shop keeps the pass screen as it was: its rewards are rolled once.
		else if (Config.currentMode != GameMode.Item)
		{
		    isFirst = true;
		    isAnim = false;
		    textureIndex = 0;
		}
	}
	
	private void initView()
	{
		// Config.currentLevel must be 0 to 3 here. bockBg's size feeds bockBgRect and every rect
		// placed relative to it.
		switch(Config.currentLevel)
		{
			case 0:
				bockBg = Resources.Load("Textures/BloodScene/kuang_chengbao") as Texture2D;
				break;
			case 1:
				bockBg = Resources.Load("Textures/BloodScene/kuang_shamo") as Texture2D;
				break;
			case 2:
				bockBg = Resources.Load("Textures/BloodScene/kuang_xuedi") as Texture2D;
				break;
			case 3:
				bockBg = Resources.Load("Textures/BloodScene/kuang_huoshan") as Texture2D;
				break;
		}

		// Full-screen rect for the dimming mask.
		meskBgRect = new Rect(0, 0, Screen.width, Screen.height);

        // Centers the frame at its scaled size. For example, on a 1280×720 screen with an 800×500
        // frame at scale 1, it sits at (240, 110).
        bockBgRect = new Rect(Screen.width / 2 - (bockBg.width / 2 * GUIConfig.scaleX),
                              Screen.height / 2 - (bockBg.height / 2 * GUIConfig.scaleY),
                              bockBg.width * GUIConfig.scaleX,
                              bockBg.height * GUIConfig.scaleY);


		// Only the mode's own textures, rects and styles are built. The defeat branch leaves the
		// pass screen's rects unset, and the pass branch leaves the dialog's unset.
		switch(Config.currentMode)
		{
		case GameMode.BloodGameOver:
			
			title = Resources.Load("Textures/BloodScene/title_over") as Texture2D;
			
			personBg = Resources.Load("Textures/BloodScene/gameover_people") as Texture2D;
			
			dialogPayBg2 = Resources.Load("Textures/Storage/hite_bg") as Texture2D;

			dialogPayBg = Resources.Load("Textures/MainPage/buy_bg") as Texture2D;

			itemFullKey = Resources.Load("Textures/Storage/jinyaoshi") as Texture2D;

			hitBg = Resources.Load("Textures/Storage/hite_bg") as Texture2D;

			dialogPayReduceBtn = Resources.Load("Textures/MainPage/btn_reduce") as Texture2D;

			dialogPayAddBtn = Resources.Load("Textures/MainPage/btn_add") as Texture2D;

			dialogNoBtn = Resources.Load("Textures/Storage/hite_btn_no") as Texture2D;

			dialogNoBtnPress = Resources.Load("Textures/Storage/hite_btn_no_on") as Texture2D;

			dialogYesBtn = Resources.Load("Textures/Storage/hite_btn_yes") as Texture2D;

			dialogYesBtnPress = Resources.Load("Textures/Storage/hite_btn_yes_on") as Texture2D;

			// These pay textures are loaded only on first use and kept across visits; the textures
			// above are reloaded on every visit.
			if(buyBg == null){
				buyBg = Resources.Load("Textures/Pay/zhifu") as Texture2D;
			}
			if(mo9Btn == null){
				mo9Btn = Resources.Load("Textures/Pay/pay_btn_wan_normal") as Texture2D;
			}
			if(mo9BtnOn == null){
				mo9BtnOn = Resources.Load("Textures/Pay/pay_btn_wan_selected") as Texture2D;
			}
			if(alipyBtn == null){
				alipyBtn = Resources.Load("Textures/Pay/pay_btn_bao_normal") as Texture2D;
			}
			if(alipyBtnOn == null){
				alipyBtnOn = Resources.Load("Textures/Pay/pay_btn_bao_selected") as Texture2D;
			}
			if(closeBtn == null){
				closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
			}
			if(closeBtnOn == null){
				closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
			}
			if(hite_kuang == null)
			{
				hite_kuang =  Resources.Load("Textures/Storage/hite_kuang") as Texture2D;
			}


			
			// Picks the boss portrait and taunt line for the level. The taunt is drawn beside the
			// portrait in bossSayRect.
			switch(Config.currentLevel)
			{
				case 0:

					bossIcon = Resources.Load("Textures/BloodScene/head_chengbao") as Texture2D;

					bossSay = "还是磨练磨练再来吧，凡人!";
				
					break;
				case 1:
				
					bossIcon = Resources.Load("Textures/BloodScene/head_shamo") as Texture2D;
					
					bossSay = "我的领地，岂是你能踏足!";
					
					break;
				case 2:
				
					bossIcon = Resources.Load("Textures/BloodScene/head_xuedi") as Texture2D;
					
					bossSay = "还想再次尝到寒冰的滋味吗？";
				
					break;
				case 3:

					bossIcon = Resources.Load("Textures/BloodScene/head_huoshan") as Texture2D;
					
					bossSay = "挑战我，你只会自取灭亡!";
					
					break;
			}
			
			// Loads everything in the folder, in the order Resources.LoadAll returns it. Update
			// steps through them in that order.
			deadAnim = Resources.LoadAll("Textures/DeadAnim");


            // Anchored to the frame's bottom edge and placed in from its right side. The width
            // uses scaleY rather than scaleX.
            replayBtnRect = new Rect(bockBgRect.xMax - (replayBtn.width * 1.65f * GUIConfig.scaleX),
                                    bockBgRect.yMax,
                                    replayBtn.width * GUIConfig.scaleY,
                                    replayBtn.height * GUIConfig.scaleY);

			personBgRect = new Rect(Screen.width / 2 - (personBg.width / 2 * GUIConfig.scaleX),
                         Screen.height / 1.75f - (personBg.height / 2 * GUIConfig.scaleY),
                         personBg.width * GUIConfig.scaleX,
                         personBg.height * GUIConfig.scaleY);
			
			// Places the animation near the right edge of the character image, in a fixed 121×264
			// box scaled by GUIConfig.
			deadAnimRect = new Rect(personBgRect.xMax - (150*GUIConfig.scaleX), 
									Screen.height / 2 - 130 * GUIConfig.scaleY, 
									121 * GUIConfig.scaleX,
			                        264 * GUIConfig.scaleY);
			
			bossIconRect = new Rect(bockBgRect.xMin + 80*GUIConfig.scaleX, 
									bockBgRect.yMin + 60*GUIConfig.scaleY, 
									bossIcon.width * GUIConfig.scaleX,
			                        bossIcon.height * GUIConfig.scaleY);
			
			bossSayRect = new Rect(bossIconRect.xMin + 150*GUIConfig.scaleX,
									bossIconRect.yMin,
									300*GUIConfig.scaleX,
									bossIconRect.height);

			// The dialog rects use scaleX for both axes, so the dialog keeps its aspect ratio.
			dialogPayBgRect = new Rect((Screen.width - dialogPayBg.width * GUIConfig.scaleX) / 2, (Screen.height - dialogPayBg.height * GUIConfig.scaleX) / 2, dialogPayBg.width * GUIConfig.scaleX, dialogPayBg.height * GUIConfig.scaleX);
			
			itemIconRect = new Rect(Screen.width / 2 - 220 * GUIConfig.scaleX, Screen.height / 2 - 30 * GUIConfig.scaleX, 90 * GUIConfig.scaleX, 90 * GUIConfig.scaleX);
			
			itemCountRect = new Rect((Screen.width - 50 * GUIConfig.scaleX) / 2, Screen.height / 2, 50 * GUIConfig.scaleX, 50 * GUIConfig.scaleX);
			
			itemPriceRect = new Rect(Screen.width / 2 + 150 * GUIConfig.scaleX, Screen.height / 2 , 50 * GUIConfig.scaleX, 50 * GUIConfig.scaleX);
			
			// Places the minus button to the left of the count field, with a gap of 10 units.
			dialogPayReduceBtnRect = new Rect(itemCountRect.x - (dialogPayReduceBtn.width + 10) * GUIConfig.scaleX, Screen.height / 2 , dialogPayReduceBtn.width * GUIConfig.scaleX, dialogPayReduceBtn.height * GUIConfig.scaleX);

			// The plus button's left edge is the button width plus 10 units to the right of the
			// count field's left edge.
			dialogPayAddBtnRect = new Rect(itemCountRect.x + (dialogPayAddBtn.width + 10) * GUIConfig.scaleX, Screen.height / 2 , dialogPayAddBtn.width * GUIConfig.scaleX, dialogPayAddBtn.height * GUIConfig.scaleX);

			dialogPayMaskRect = new Rect(0, 0, Screen.width, Screen.height);

            // No sits 150 units left of center and Yes 50 units right of center. Both are aligned
            // to the dialog's bottom edge.
            dialogNoRect = new Rect((Screen.width - dialogNoBtn.width * GUIConfig.scaleX) / 2 - 150 * GUIConfig.scaleX, dialogPayBgRect.y + dialogPayBgRect.height - dialogNoBtn.height * GUIConfig.scaleX, dialogNoBtn.width * GUIConfig.scaleX, dialogNoBtn.height * GUIConfig.scaleX);

            dialogYesRect = new Rect((Screen.width + dialogYesBtn.width * GUIConfig.scaleX) / 2 + 50 * GUIConfig.scaleX, dialogNoRect.y, dialogYesBtn.width * GUIConfig.scaleX, dialogYesBtn.height * GUIConfig.scaleX);

			buyTextRect = new Rect(dialogPayBgRect.xMin , dialogPayBgRect.yMin + 20 * GUIConfig.scaleX, dialogPayBgRect.width , dialogPayBgRect.height );
			
			buyBgRect = new Rect(Screen.width / 2 - (buyBg.width / 2 * GUIConfig.scaleX), Screen.height / 2 - (buyBg.height / 2 * GUIConfig.scaleY), buyBg.width*GUIConfig.scaleX, buyBg.height*GUIConfig.scaleY);
			
			priceTextRect = new Rect(610*GUIConfig.scaleX, 240*GUIConfig.scaleY, 150*GUIConfig.scaleX, 45*GUIConfig.scaleY);
			
			closeBtnRect = new Rect(buyBgRect.xMax-closeBtn.width*GUIConfig.scaleX, buyBgRect.yMin, 
			                        closeBtn.width*GUIConfig.scaleX, 
			                        closeBtn.height*GUIConfig.scaleY);
			
			mo9BtnRect = new Rect(350*GUIConfig.scaleX, 400*GUIConfig.scaleY, mo9Btn.width*GUIConfig.scaleX, mo9Btn.height*GUIConfig.scaleY);
			
			alipyBtnRect = new Rect(670*GUIConfig.scaleX, 400*GUIConfig.scaleY, alipyBtn.width*GUIConfig.scaleX, alipyBtn.height*GUIConfig.scaleY);
			
			replayStyle = new GUIStyle();

			replayStyle.normal.background = replayBtn;

			replayStyle.active.background = replayOnBtn;

			dialogYesStyle = new GUIStyle();
			
			dialogYesStyle.normal.background = dialogYesBtn;
			
			dialogYesStyle.active.background = dialogYesBtnPress;
			
			dialogNoStyle = new GUIStyle();
			
			dialogNoStyle.normal.background = dialogNoBtn;
			
			dialogNoStyle.active.background = dialogNoBtnPress;

			mo9BtnStyle = new GUIStyle();
			
			mo9BtnStyle.normal.background = mo9Btn;
			
			mo9BtnStyle.active.background = mo9BtnOn;
			
			alipyBtnStyle = new GUIStyle();
			
			alipyBtnStyle.normal.background = alipyBtn;
			
			alipyBtnStyle.active.background = alipyBtnOn;
			
			closeBtnStyle = new GUIStyle();
			
			closeBtnStyle.normal.background = closeBtn;
			
			closeBtnStyle.active.background = closeBtnOn;

			itemCountStyle = new GUIStyle();
			
			itemCountStyle.alignment = TextAnchor.MiddleCenter;
			
			itemCountStyle.fontSize = (int)(40 * GUIConfig.scaleX);
			
			itemCountStyle.fontStyle = FontStyle.Bold;
			
			itemCountStyle.normal.background = hite_kuang;

			itemPriceStyle = new GUIStyle();
			
			itemPriceStyle.alignment = TextAnchor.MiddleCenter;
			
			itemPriceStyle.fontSize = (int)(40 * GUIConfig.scaleX);
			
			itemPriceStyle.fontStyle = FontStyle.Bold;

			buyTextStyle = new GUIStyle();
			
			buyTextStyle.alignment = TextAnchor.UpperCenter;
			
			buyTextStyle.normal.textColor = new Color(1.0f,0.56f,0);
			
			buyTextStyle.fontSize = (int)(50*GUIConfig.scaleX);
			
			buyTextStyle.fontStyle = FontStyle.Bold;

			buyNumStyle = new GUIStyle();
			
			buyNumStyle.alignment = TextAnchor.MiddleCenter;
			
			buyNumStyle.normal.textColor = Color.black;
			
			buyNumStyle.fontSize = (int)(30*GUIConfig.scaleX);
			
			buyNumStyle.fontStyle = FontStyle.Bold;
			
			buyPriceTextStyle = new GUIStyle();
			
			buyPriceTextStyle.fontSize = (int)(40 * GUIConfig.scaleY);
			
			buyPriceTextStyle.alignment = TextAnchor.MiddleCenter;
			
			buyPriceTextStyle.normal.textColor = Color.yellow;
			
			buyPriceTextStyle.fontStyle = FontStyle.Bold;

			break;
		case GameMode.BloodGamePass:
				
			// A new dictionary on each pass-screen setup, so rewards never carry over from an
			// earlier pass.
			bossItemList = new Dictionary<string, int>();
			
			addList();
				
			itemTexture = new List<BossItem>();
			
			// One texture per reward key, loaded from Textures/Storage by the same name that
			// EnToCn returns.
			foreach (KeyValuePair<string, int> pair in bossItemList)
			{
				itemTexture.Add(new BossItem(Resources.Load("Textures/Storage/" + pair.Key) as Texture2D, pair.Value));
			}
			
			title = Resources.Load("Textures/BloodScene/title_pass") as Texture2D;
				
			textChenghao = Resources.Load("Textures/BloodScene/txt_chenghao") as Texture2D;
				
			textTime = Resources.Load("Textures/BloodScene/txt_time") as Texture2D;
				
			textItem = Resources.Load("Textures/BloodScene/txt_wupin") as Texture2D;
			
			goldBg = Resources.Load("Textures/Item/gold") as Texture2D;
			
			keyBg = Resources.Load("Textures/Storage/jinyaoshi") as Texture2D;

            // The item, next and menu buttons all sit on the frame's bottom edge: item centered,
            // next near the right side, menu near the left.
            itemBtnRect = new Rect(Screen.width / 2 - (itemBtn.width / 2 * GUIConfig.scaleX),
                                   bockBgRect.yMax,
                                   itemBtn.width * GUIConfig.scaleX,
                                   itemBtn.height * GUIConfig.scaleY);

            nextBtnRect = new Rect(bockBgRect.xMax - (nextBtn.width * 1.65f * GUIConfig.scaleX),
                                   bockBgRect.yMax,
                                   nextBtn.width * GUIConfig.scaleX,
                                   nextBtn.height * GUIConfig.scaleY);
			
            // The text rows are spaced in units of the menu button's size.
            textChenghaoRect = new Rect(bockBgRect.xMin + (meunBtn.width / 1.5f * GUIConfig.scaleX),
                                        bockBgRect.yMin + (meunBtn.height * GUIConfig.scaleY),
                                        textChenghao.width * GUIConfig.scaleX,
                                        textChenghao.height * GUIConfig.scaleY);

            textChenghaoTextRect = new Rect(textChenghaoRect.xMax + 200 * GUIConfig.scaleX,
                                        bockBgRect.yMin + (meunBtn.height * GUIConfig.scaleY),
                                        textChenghao.width * GUIConfig.scaleX,
                                        textChenghao.height * GUIConfig.scaleY);
			
            textTimeRect = new Rect(textChenghaoRect.xMin,
                                    textChenghaoRect.yMax + (meunBtn.height / 2f) * GUIConfig.scaleY,
                                    textTime.width * GUIConfig.scaleX,
                                    textTime.height * GUIConfig.scaleY);

            textTimeTextRect = new Rect(textTimeRect.xMax + 150 * GUIConfig.scaleX,
                                    textTimeRect.yMin,
                                    textTime.width * GUIConfig.scaleX,
                                    textTime.height * GUIConfig.scaleY);
			
            textItemRect = new Rect(textTimeRect.xMin,
                                    textTimeRect.yMax + (meunBtn.height / 2f) * GUIConfig.scaleY,
                                    textItem.width * GUIConfig.scaleX,
                                    textItem.height * GUIConfig.scaleY);
			
            goldBgRect = new Rect(textItemRect.xMax + 60 * GUIConfig.scaleX,
                                    textTimeRect.yMax + (meunBtn.height / 2f) * GUIConfig.scaleY,
                                    goldBg.width * GUIConfig.scaleX,
                                    goldBg.height * GUIConfig.scaleY);

            goldNumRect = new Rect(goldBgRect.xMax, 
                                    goldBgRect.yMin + 10 * GUIConfig.scaleY, 
                                    50 * GUIConfig.scaleX,
                                    50 * GUIConfig.scaleY);

            keyRect = new Rect(goldNumRect.xMax + 60 * GUIConfig.scaleX,
                                    textTimeRect.yMax + (meunBtn.height / 2f) * GUIConfig.scaleY,
                                    54 * GUIConfig.scaleX,
                                    54 * GUIConfig.scaleY);
			
			keyNumRect = new Rect(keyRect.xMax,
                                    keyRect.yMin + 10 * GUIConfig.scaleY, 
                                    50 * GUIConfig.scaleX,
                                    50 * GUIConfig.scaleY);
			
			// Sized after addList has run, so there is one slot for each reward actually granted.
			bossItemRect = new Rect[bossItemList.Count];
			
			itemNumRect = new Rect[bossItemList.Count];
			
				// Rewards are laid out left to right in a single row, 105 units apart, with each
				// count label at the icon's lower-right corner.
				for (int i = 0; i < bossItemList.Count; i++)
				{
					bossItemRect[i] = new Rect(textChenghaoRect.xMin + (i * 105*GUIConfig.scaleX),
	                                           textItemRect.yMax + (20*GUIConfig.scaleY),
	                                           72*GUIConfig.scaleX,
	                                           72*GUIConfig.scaleY);
							
					itemNumRect[i] = new Rect(bossItemRect[i].xMax,
						                      bossItemRect[i].yMax - 20*GUIConfig.scaleY,
						                      40*GUIConfig.scaleX,
						                      40*GUIConfig.scaleY);
				}
			
			itemStyle = new GUIStyle();
			
			itemStyle.normal.background = itemBtn;
			
			itemStyle.active.background = itemOnBtn;
			
			nextStyle = new GUIStyle();
			
			nextStyle.normal.background = nextBtn;
			
			nextStyle.active.background = nextOnBtn;
			
			break;
		}

        // Centered horizontally. Vertically it is centered on half the gap left below the frame,
        // which places it in the top margin. For example, with a screen height of 720 and a frame
        // bottom at 610, its center is at y = 55.
        titleRect = new Rect(Screen.width / 2 - (title.width / 2 * GUIConfig.scaleX),
                             (Screen.height - bockBgRect.yMax) / 2 - (title.height / 2 * GUIConfig.scaleY),
                             title.width * GUIConfig.scaleX,
                             title.height * GUIConfig.scaleY);


        // Shared by both modes, so it is built after the switch.
        menuBtnRect = new Rect(bockBgRect.xMin + (meunBtn.width / 1.5f * GUIConfig.scaleX),
                               bockBgRect.yMax,
                               meunBtn.width * GUIConfig.scaleX,
                               meunBtn.height * GUIConfig.scaleY);

		menuStyle = new GUIStyle();

		menuStyle.normal.background = meunBtn;

		menuStyle.active.background = meunOnBtn;

		

		
		// fontStyle and numStyle use the inspector-assigned textFont; chenghaoStyle keeps the
		// default font.
		fontStyle = new GUIStyle();
		
		fontStyle.fontSize = (int)(40 * GUIConfig.scaleY);
		
		fontStyle.alignment = TextAnchor.MiddleLeft;
		
		fontStyle.fontStyle = FontStyle.Bold;
		
		fontStyle.font = textFont;
		
		fontStyle.normal.textColor = new Color((float)249/ 255,(float)239/255,(float)60/255);
		
		numStyle = new GUIStyle();
		
		numStyle.fontSize = (int)(25 * GUIConfig.scaleY);
		
		numStyle.alignment = TextAnchor.MiddleLeft;
		
		numStyle.fontStyle = FontStyle.Bold;
		
		numStyle.font = textFont;
		
		numStyle.normal.textColor = Color.white;
		
		chenghaoStyle = new GUIStyle();
		
		chenghaoStyle.fontSize = (int)(45 * GUIConfig.scaleY);
		
		chenghaoStyle.alignment = TextAnchor.MiddleLeft;
		
		chenghaoStyle.fontStyle = FontStyle.Bold;
		
		chenghaoStyle.normal.textColor = Color.white;
		
	}
	
	private void addList()
	{
		// Range on ints excludes the maximum, so the gold reward is 500 to 1999. It is granted
		// here, before the screen shows it.
		goldNum = UnityEngine.Random.Range(500, 2000);
		
		ComponentFactory.taskSystem.AddGold(goldNum);
		
		chenghao = Config.Getachievement(GameData.GetInt(GameKey.ShaguaiCount.ToString(), 0));

        // Grants the one key that the pass screen shows as "x1".
        ComponentFactory.taskSystem.AddCollection(GameKey.KeyFull.ToString(), 1);
		
		// Makes six draws. A reward name already drawn is skipped, so the screen shows at most six
		// different rewards.
		for (int i = 0; i < 6; i++)
		{
			// Draws a reward name from the level's weighted table. EnToCn below turns it into a
			// texture name and also sets itemNum.
			itemName = RandomRune(Config.bossRandomList, 1, 271);
			
			name = EnToCn();
			// The texture name is the key, but the collection is credited under the English
			// itemName with the count EnToCn just set. A name that EnToCn does not list maps to an
			// empty key.
			if (!bossItemList.ContainsKey(name))
			{
				bossItemList.Add(name, itemNum);
				ComponentFactory.taskSystem.AddCollection(itemName, itemNum);
			}
		}
	}
	
	/// <summary>
	/// Picks an integer from min up to max − 1, here 1 to 270. It returns the Value of the first
	/// entry whose inclusive Min..Max range contains it, so overlapping ranges favor earlier
	/// entries. A roll that no range covers returns an empty string.
	/// </summary>
	private string RandomRune(List<RandomValue> list, int min, int max)
	{
		int index = UnityEngine.Random.Range(min, max);
		
		for (int i = 0, length = list.Count; i < length; i++)
		{
			var item = list[i];
			if (index >= item.Min
				&& index <= item.Max)
			{
				return item.Value;
			}
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Maps itemName to its texture file name and rolls the count as a side effect: 1 to 5 for the
	/// six named runes, 1 to 2 for the other materials. An unlisted name returns an empty string
	/// and leaves itemNum as it was.
	/// </summary>
	private string EnToCn()
	{
		var cn = string.Empty;
		switch(itemName)
		{
			case "Potence":
				cn = "j1_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "Arcane":
				cn = "j2_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "ArcaneExplosion":
				cn = "j3_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "Transparent":
				cn = "j4_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "Freeze":
				cn = "j5_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "Fire":
				cn = "j6_b";
				itemNum = UnityEngine.Random.Range(1, 6);
				break;
			case "Bingjicao":
				cn = "bingjicao";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Hongyaoshi":
				cn = "hongyaoshi";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Xukongsuipian":
				cn = "xukong";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Mohuangcao":
				cn = "mohuangcao";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Xingchenzhixie":
				cn = "xingchenzhixie";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Tianxiangyulu":
				cn = "tianxiangyulu";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
			case "Mochen":
				cn = "mochen";
				itemNum = UnityEngine.Random.Range(1, 3);
				break;
		}
		return cn;
	}

	/// <summary>
	/// Picks the smallest listed coin pack for the shortfall. For example, payTotal 3000 and gold
	/// 1200 give a shortfall of 1800, which selects the 2500 pack. Shortfalls of 4000 to 5999
	/// select 6500, and 13000 or more select 30000.
	/// </summary>
	private void invPrice(int total, int current){

		int dis = total - current;

		if(dis < 1000){
			
			coins = "1000";
			price = "2";
			desc = "1000 金币 = 2元";
		}else if(dis >= 1000 && dis < 2500){
			
			coins = "2500";
			price = "4";
			desc = "2500 金币 = 4元";
		}else if(dis >= 2500 && dis < 4000){
			
			coins = "4000";
			price = "6";
			desc = "4000 金币 = 6元";
		}else if(dis >= 4000 && dis < 6000){
			
			coins = "6500";
			price = "8";
			desc = "6500 金币 = 8元";
		}else if(dis >= 6000 && dis < 13000){
			
			coins = "13000";
			price = "15";
			desc = "13000 金币 = 15元";
		}else if(dis >= 13000){
			
			coins = "30000";
			price = "30";
			desc = "30000 金币 = 30元";
		}
	}


	/// <summary>
	/// Gets the current activity through UnityPlayer.currentActivity and calls its Java method
	/// BuyCoins by name, with the result tag, price, URL, key and count. This only works on
	/// Android.
	/// </summary>
	void buyForMO9(string price, string num){
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("BuyCoins","BloodGameOver",price,Config.GetUrl(),Config.GetKey(),num);
	}


	/// <summary>
	/// The same activity call as buyForMO9, but calling buyCoinsForAlipay with only the tag, price
	/// and count.
	/// </summary>
	void buyForAlipay(string price, string num){
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyCoinsForAlipay","BloodGameOver",price,num);
	}

	/// <summary>
	/// Calls buyCoinsByCMCC on the current activity with the tag and the pay code chosen by the
	/// coin pack.
	/// </summary>
	void buyForCMCC(string returnValue, string payCode){

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyCoinsByCMCC",returnValue,payCode);
	}

    /// <summary>
    /// Takes the number of coins granted as a decimal string. A message that is not an integer
    /// makes int.Parse throw before anything is stored. The gold is saved first. If the new total
    /// covers payTotal, the pending key purchase completes exactly as the dialog's Yes button does.
    /// isIab is left unchanged.
    /// </summary>
    public void GoldResult(string message)
    {
        int myGold = GameData.GetInt(GameKey.Gold.ToString(), 0);
        myGold += int.Parse(message);
        GameData.SetInt(GameKey.Gold.ToString(), myGold);
        int gold = GameData.GetInt(GameKey.Gold.ToString());
        // Reads the gold back after SetInt so the check uses the stored total. If the total is
        // still short, only the added gold is kept and the dialog stays open.
        if (gold >= payTotal)
        {
            ComponentFactory.taskSystem.ReduceGold(payTotal);
            ComponentFactory.taskSystem.AddCollection(GameKey.KeyFull.ToString(), int.Parse(payCount));
            isDialogPay = false;
            Time.timeScale = 1;
        }
        GameData.Flush();
    }


}
