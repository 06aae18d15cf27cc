/*
 * Draws a full-screen coin shop of six boxes in two rows of three, each with a price badge, a buy
 * button and a price label, while Config.currentMode is GameMode.Shop. Update calls init once per
 * entry into shop mode. init loads the textures, keeping them after the first load, and recomputes
 * every rectangle and style from the screen size and the GUIConfig scale. A buy button records the
 * chosen pack and passes its pay code to the Android activity through buyCoinsByCMCC, while the
 * back button switches to GameMode.Item. GoldResult adds a numeric string to the stored gold total
 * and flushes it.
 */
using UnityEngine;

public class GUIShop : MonoBehaviour {
	
	private Texture2D mainBg;
	private Texture2D goods;
	private Texture2D price2000;
	private Texture2D price5000;
	private Texture2D price12000;
	private Texture2D price25000;
	private Texture2D price60000;
	private Texture2D price130000;
	private Texture2D btnBuy;
	private Texture2D btnBuyOn;
	private Texture2D btnBack;
	private Texture2D btnBackOn;
	
	private Texture2D buyBg;
	private Texture2D mo9Btn;
	private Texture2D mo9BtnOn;
	private Texture2D alipyBtn;
	private Texture2D alipyBtnOn;
	private Texture2D closeBtn;
	private Texture2D closeBtnOn;
	
	private Rect mainRect;
	private Rect[] goodsRect = new Rect[6];
	private Rect[] priceRect = new Rect[6];
	private Rect[] btnBuyRect = new Rect[6];
	private Rect btnBackRect;
	private Rect buyBgRect;
	private Rect priceTextRect;
	private Rect mo9BtnRect;
	private Rect alipyBtnRect;
	private Rect closeBtnRect;
	
	private GUIStyle buyBtnStyle;
	private GUIStyle priceTextStyle;
	private GUIStyle buyPriceTextStyle;
	private GUIStyle btnBackStyle;
	private GUIStyle mo9BtnStyle;
	private GUIStyle alipyBtnStyle;
	private GUIStyle closeBtnStyle;
	
	/// <summary>
	/// True once init has run for the current shop visit. Update clears it whenever the mode leaves
	/// Shop, so every later visit runs init again against the screen size at that moment.
	/// </summary>
	private bool isFrist;
	/// <summary>
	/// Nothing here sets it to true. While true, OnGUI still draws the backdrop, boxes and badges,
	/// but no buttons or labels.
	/// </summary>
	private bool isBuy;
	/// <summary>
	/// coins, price and payCode are overwritten together by whichever buy button is clicked; only
	/// payCode is handed on, to buyForCMCC.
	/// </summary>
	private string coins = "0";
	private string price;
	private string payCode;
	
	void Start () {
		// Start runs before the first Update, so this call has run before init reads
		// GUIConfig.scaleX and scaleY.
		GUIConfig.GetGUIConfig();
	}
	
	
	void Update () {
		// Update runs before OnGUI in a frame, so on the frame the mode becomes Shop, the
		// rectangles and styles exist before they are drawn.
		if (Config.currentMode == GameMode.Shop) {
			if (!isFrist) {
				init();
				isFrist = true;
			}
		} else {
			isFrist = false;
		}
	}
	
	
	void OnGUI () {
		if (Config.currentMode == GameMode.Shop) {
			// Later draws sit on top, so the badges, drawn after the boxes, overlap their corners.
			GUI.DrawTexture(mainRect, mainBg);
			GUI.DrawTexture(goodsRect[1], goods);
			GUI.DrawTexture(goodsRect[0], goods);
			GUI.DrawTexture(goodsRect[2], goods);
			GUI.DrawTexture(goodsRect[4], goods);
			GUI.DrawTexture(goodsRect[3], goods);
			GUI.DrawTexture(goodsRect[5], goods);
			GUI.DrawTexture(priceRect[0], price2000);
			GUI.DrawTexture(priceRect[1], price5000);
			GUI.DrawTexture(priceRect[2], price12000);
			GUI.DrawTexture(priceRect[3], price25000);
			GUI.DrawTexture(priceRect[4], price60000);
			GUI.DrawTexture(priceRect[5], price130000);
			if (!isBuy) {
				// Leaving to GameMode.Item makes the next Update clear isFrist.
				if (GUI.Button (btnBackRect, "", btnBackStyle)) {
					Config.currentMode = GameMode.Item;
				}
				// Clicking the first button stores coins "1000" and price "2", then sends its pay
				// code with the return value "ZShop".
				if (GUI.Button (btnBuyRect[0], "", buyBtnStyle)) {
					coins = "1000";
					price = "2";
					payCode = "PAY_CODE_PLACEHOLDER_01";
					buyForCMCC("ZShop", payCode);
				}
				if (GUI.Button (btnBuyRect[1], "", buyBtnStyle)) {
					coins = "2500";
					price = "4";
					payCode = "PAY_CODE_PLACEHOLDER_02";
					buyForCMCC("ZShop", payCode);
				}
				if (GUI.Button (btnBuyRect[2], "", buyBtnStyle)) {
					coins = "4000";
					price = "6";
					payCode = "PAY_CODE_PLACEHOLDER_03";
					buyForCMCC("ZShop", payCode);
				}
				if (GUI.Button (btnBuyRect[3], "", buyBtnStyle)) {
					coins = "6500";
					price = "8";
					payCode = "PAY_CODE_PLACEHOLDER_04";
					buyForCMCC("ZShop", payCode);
				}
				if (GUI.Button (btnBuyRect[4], "", buyBtnStyle)) {
					coins = "13000";
					price = "15";
					payCode = "PAY_CODE_PLACEHOLDER_05";
					buyForCMCC("ZShop", payCode);
				}
				if (GUI.Button (btnBuyRect[5], "", buyBtnStyle)) {
					coins = "30000";
					price = "30";
					payCode = "PAY_CODE_PLACEHOLDER_06";
					buyForCMCC("ZShop", payCode);
				}
				// Labels are drawn after the buttons over the same rectangles, so the text appears
				// centred on top of each button image.
				GUI.Label (btnBuyRect[0], "2元", priceTextStyle);
				GUI.Label (btnBuyRect[1], "4元", priceTextStyle);
				GUI.Label (btnBuyRect[2], "6元", priceTextStyle);
				GUI.Label (btnBuyRect[3], "8元", priceTextStyle);
				GUI.Label (btnBuyRect[4], "15元", priceTextStyle);
				GUI.Label (btnBuyRect[5], "30元", priceTextStyle);
			} else {
			}
		}
	}
	
	private void init ()
	{
		// The null checks load each texture once per component lifetime. A missing resource leaves
		// the field null, and the size reads below then throw.
		if (mainBg == null) {
			mainBg = Resources.Load("Textures/Store/store_bg") as Texture2D;
		}
		if (goods == null) {
			goods = Resources.Load("Textures/Store/baoxiang") as Texture2D;
		}
		if (price2000 == null) {
			price2000 = Resources.Load("Textures/Store/1000") as Texture2D;
		}
		if (price5000 == null) {
			price5000 = Resources.Load("Textures/Store/2500") as Texture2D;
		}
		if (price12000 == null) {
			price12000 = Resources.Load("Textures/Store/4000") as Texture2D;
		}
		if (price25000 == null) {
			price25000 = Resources.Load("Textures/Store/6500") as Texture2D;
		}
		if (price60000 == null) {
			price60000 = Resources.Load("Textures/Store/13000") as Texture2D;
		}
		if (price130000 == null) {
			price130000 = Resources.Load("Textures/Store/30000") as Texture2D;
		}
		if (btnBuy == null) {
			btnBuy = Resources.Load("Textures/Store/store_btn_normal") as Texture2D;
		}
		if (btnBuyOn == null) {
			btnBuyOn = Resources.Load("Textures/Store/store_btn_selected") as Texture2D;
		}
		if (btnBack == null) {
			btnBack = Resources.Load("Textures/SelectLevel/backbtn") as Texture2D;
		}
		if (btnBackOn == null) {
			btnBackOn = Resources.Load("Textures/SelectLevel/backbtnpress") as Texture2D;
		}
		if (buyBg == null) {
			buyBg = Resources.Load("Textures/Pay/zhifu") as Texture2D;
		}
		if (mo9Btn == null) {
			mo9Btn = Resources.Load("Textures/Pay/pay_btn_wan_normal") as Texture2D;
		}
		if (mo9BtnOn == null) {
			mo9BtnOn = Resources.Load("Textures/Pay/pay_btn_wan_selected") as Texture2D;
		}
		if (alipyBtn == null) {
			alipyBtn = Resources.Load("Textures/Pay/pay_btn_bao_normal") as Texture2D;
		}
		if (alipyBtnOn == null) {
			alipyBtnOn = Resources.Load("Textures/Pay/pay_btn_bao_selected") as Texture2D;
		}
		if (closeBtn == null) {
			closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
		}
		if (closeBtnOn == null) {
			closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
		}
		
		// The backdrop is stretched to the whole screen, ignoring its own aspect ratio.
		mainRect = new Rect (0, 0, Screen.width , Screen.height);
		btnBackRect = new Rect (Screen.width  / 40f, Screen.height  / 80f, btnBack.width * GUIConfig.scaleX, btnBack.height * GUIConfig.scaleY);
		
		// Centre box of the top row. goods.width / 2 is integer division before scaling: with a
		// 1280-wide screen, goods.width 300 and scaleX 0.5, x = 640 - 150 * 0.5 = 565 and the box
		// spans 565 to 715.
		goodsRect[1] = new Rect (Screen.width / 2 - goods.width / 2 * GUIConfig.scaleX , Screen.height / 6f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		// With the same numbers, the left box starts at 565 - 200 = 365 and spans 365 to 515,
		// leaving a 50-pixel gap. The right box starts 100 pixels past 715, at 815.
		goodsRect[0] = new Rect (goodsRect[1].xMin - 400 * GUIConfig.scaleX , Screen.height / 6f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		goodsRect[2] = new Rect (goodsRect[1].xMax + 200 * GUIConfig.scaleX , Screen.height / 6f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		// The bottom row repeats the top-row layout at Screen.height / 1.7f: on a 720-high screen,
		// the top row sits at y = 120 and the bottom row at about 423.5.
		goodsRect[4] = new Rect (Screen.width / 2 - goods.width / 2 * GUIConfig.scaleX , Screen.height / 1.7f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		goodsRect[3] = new Rect (goodsRect[4].xMin - 400 * GUIConfig.scaleX , Screen.height / 1.7f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		goodsRect[5] = new Rect (goodsRect[4].xMax + 200 * GUIConfig.scaleX, Screen.height / 1.7f, goods.width * GUIConfig.scaleX , goods.height * GUIConfig.scaleY);
		
		// Each badge is placed 70 scaled pixels left of its box's right edge and 50 above its top,
		// so it hangs over the top-right corner.
		priceRect[0] = new Rect (goodsRect[0].xMax - 70 * GUIConfig.scaleX, goodsRect[0].yMin - 50 * GUIConfig.scaleY,  price2000.width * GUIConfig.scaleX, price2000.height * GUIConfig.scaleY);
		priceRect[1] = new Rect (goodsRect[1].xMax - 70 * GUIConfig.scaleX, goodsRect[1].yMin - 50 * GUIConfig.scaleY,  price5000.width * GUIConfig.scaleX, price5000.height * GUIConfig.scaleY);
		priceRect[2] = new Rect (goodsRect[2].xMax - 70 * GUIConfig.scaleX, goodsRect[2].yMin - 50 * GUIConfig.scaleY,  price12000.width * GUIConfig.scaleX, price12000.height * GUIConfig.scaleY);
		priceRect[3] = new Rect (goodsRect[3].xMax - 70 * GUIConfig.scaleX, goodsRect[3].yMin - 50 * GUIConfig.scaleY,  price25000.width * GUIConfig.scaleX, price25000.height * GUIConfig.scaleY);
		priceRect[4] = new Rect (goodsRect[4].xMax - 70 * GUIConfig.scaleX, goodsRect[4].yMin - 50 * GUIConfig.scaleY,  price60000.width * GUIConfig.scaleX, price60000.height * GUIConfig.scaleY);
		priceRect[5] = new Rect (goodsRect[5].xMax - 70 * GUIConfig.scaleX, goodsRect[5].yMin - 50 * GUIConfig.scaleY,  price130000.width * GUIConfig.scaleX, price130000.height * GUIConfig.scaleY);
		
		// Buy buttons line up with their box's left edge, 180 scaled pixels below its top, and all
		// share the btnBuy size.
		btnBuyRect[0] = new Rect (goodsRect[0].xMin, goodsRect[0].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		btnBuyRect[1] = new Rect (goodsRect[1].xMin, goodsRect[1].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		btnBuyRect[2] = new Rect (goodsRect[2].xMin, goodsRect[2].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		btnBuyRect[3] = new Rect (goodsRect[3].xMin, goodsRect[3].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		btnBuyRect[4] = new Rect (goodsRect[4].xMin, goodsRect[4].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		btnBuyRect[5] = new Rect (goodsRect[5].xMin, goodsRect[5].yMin + 180* GUIConfig.scaleY, btnBuy.width * GUIConfig.scaleX , btnBuy.height * GUIConfig.scaleY);
		
		// The payment panel is centred the same way as the centre boxes.
		buyBgRect = new Rect (Screen.width / 2 - buyBg.width / 2 * GUIConfig.scaleX , Screen.height / 2 - buyBg.height / 2 * GUIConfig.scaleY, buyBg.width * GUIConfig.scaleX , buyBg.height * GUIConfig.scaleY);
		
		// Unlike the close button, these payment-panel rectangles use fixed scaled screen
		// coordinates, not offsets from buyBgRect.
		priceTextRect = new Rect (610 * GUIConfig.scaleX, 240* GUIConfig.scaleY, 150* GUIConfig.scaleX, 45* GUIConfig.scaleY);
		
		// The close button sits flush in the panel's top-right corner.
		closeBtnRect = new Rect(buyBgRect.xMax - closeBtn.width * GUIConfig.scaleX , buyBgRect.yMin, closeBtn.width * GUIConfig.scaleX, closeBtn.height * GUIConfig.scaleY );
		mo9BtnRect = new Rect (350 * GUIConfig.scaleX , 400 * GUIConfig.scaleY, mo9Btn.width * GUIConfig.scaleX, mo9Btn.height * GUIConfig.scaleY);
		alipyBtnRect = new Rect (670 * GUIConfig.scaleX , 400 * GUIConfig.scaleY, alipyBtn.width * GUIConfig.scaleX, alipyBtn.height * GUIConfig.scaleY);
		
		// Each button style shows its normal texture at rest and its active texture while pressed.
		// The buttons pass empty text, so only the image shows.
		buyBtnStyle = new GUIStyle();
		buyBtnStyle.normal.background = btnBuy;
		buyBtnStyle.active.background = btnBuyOn;
		
		btnBackStyle = new GUIStyle();
		btnBackStyle.normal.background = btnBack;
		btnBackStyle.active.background = btnBackOn;
		
		mo9BtnStyle = new GUIStyle();
		mo9BtnStyle.normal.background = mo9Btn;
		mo9BtnStyle.active.background = mo9BtnOn;
		
		alipyBtnStyle = new GUIStyle();
		alipyBtnStyle.normal.background = alipyBtn;
		alipyBtnStyle.active.background = alipyBtnOn;
		
		closeBtnStyle = new GUIStyle();
		closeBtnStyle.normal.background = closeBtn;
		closeBtnStyle.active.background = closeBtnOn;
		
		priceTextStyle = new GUIStyle();
		// The font size scales with the height factor and is truncated: 45 at scaleY 0.5 becomes
		// 22.
		priceTextStyle.fontSize = (int)(45* GUIConfig.scaleY);
		priceTextStyle.alignment = TextAnchor.MiddleCenter;
		priceTextStyle.normal.textColor = Color.white;
		priceTextStyle.fontStyle = FontStyle.Bold;
		
		buyPriceTextStyle = new GUIStyle();
		buyPriceTextStyle.fontSize = (int)(40* GUIConfig.scaleY);
		buyPriceTextStyle.alignment = TextAnchor.MiddleCenter;
		buyPriceTextStyle.normal.textColor = Color.yellow;
		buyPriceTextStyle.fontStyle = FontStyle.Bold;
	}
	
	/// <summary>
	/// The stored gold is read with a default of 0, so a first purchase starts from zero.
	/// </summary>
	public void GoldResult (string message) {
		int gold = GameData.GetInt(GameKey.Gold.ToString(), 0);
		// int.Parse throws on text that is not a whole number or is outside the int range, and
		// this happens before anything is written back.
		gold += int.Parse(message);
		GameData.SetInt(GameKey.Gold.ToString(), gold);
		// Flushing right after the write commits the new total at once, not on some later save.
		GameData.Flush();
	}
	
	/// <summary>
	/// Gets the current Unity Android activity and calls its BuyCoins method with "ZShop", the
	/// price, Config.GetUrl(), Config.GetKey() and num in that order. The Java method must accept
	/// exactly this argument list, and the call works only on an Android player.
	/// </summary>
	private void buyForMO9(string price, string num){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		activity.Call("BuyCoins", "ZShop",price, Config.GetUrl(), Config.GetKey(), num);
	}
	
	/// <summary>
	/// Same activity lookup, calling buyCoinsForAlipay with "ZShop", the price and num.
	/// </summary>
	private void buyForAlipay(string price, string num){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		activity.Call("buyCoinsForAlipay", "ZShop",price, num);
	}
	
	/// <summary>
	/// Each call creates fresh Java wrappers for UnityPlayer and the current activity, then calls
	/// buyCoinsByCMCC with returnValue first and payCode second.
	/// </summary>
	private void buyForCMCC(string returnValue, string payCode){
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        activity.Call("buyCoinsByCMCC", returnValue, payCode);
    }
}
