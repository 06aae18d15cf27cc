/*
 * Runs a grid-based level from the camera object. Start lays out the on-screen controls in scaled
 * pixels. Init or InitXuese spawns the role and monsters, and InitXuese also spawns a boss; a
 * two-second Invoke then places them and starts a camera glide that unlocks input. OnGUI turns
 * held direction buttons into a queue of small steps plus a direction flag, and FixedUpdate spends
 * that queue, so both callbacks share the step counts, the direction flags, isStop and isPush.
 * Before each move ObjectJudge checks the next two grid cells through LocalCache. Item slots,
 * cooldowns, the purchase dialogs and trap and boss effects all work through these shared fields.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// The static fields walkSpeed, offset, count and isPush are shared across instances and keep their
/// values between levels. For that reason Reset, IceTrapReset and the level-2 ice logic in
/// FixedUpdate restore walkSpeed and offset explicitly.
/// </summary>
public class InputManager : MonoBehaviour
{
	public GameObject rolePre;
	public GameObject chuansongPre;
	private Animator animator;
	private GameObject roleObj;
	private GameObject bossObj;
	/// <summary>
	/// Filled by Init or InitXuese with one instance per LocalCache.GetMonsterCount().
	/// UpdatePosition reads positions by the same index, so the array length and that count must
	/// stay equal.
	/// </summary>
	private GameObject[] monsterObjs;
	private GameObject[] yuanchengObjs;
	private bool isAttack;
	private float gameTime;
	private float attackTime;
	/// <summary>
	/// Remaining queued steps for each direction. A direction press sets one of these to offset,
	/// and FixedUpdate spends it one step at a time. FixedUpdate serves only one non-zero count per
	/// tick, in the order front, back, left, right.
	/// </summary>
	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;
	/// <summary>
	/// Set by the walk methods while a direction is being held or walked. OnGUI ignores a different
	/// direction button while any of these is set. They are cleared only in FixedUpdate once every
	/// step count is zero, so the direction cannot change in the middle of a move.
	/// </summary>
	private bool isFront;
	private bool isBack;
	private bool isLeft;
	private bool isRight;
	private RoleDirection currentDirection;
	/// <summary>
	/// Set by ObjectJudge when the next cell holds a box or stone that can be pushed. WalkAnimator
	/// then plays the push animation instead of the walk animation. It is cleared when the role
	/// comes to rest.
	/// </summary>
	public static bool isPush;
	/// <summary>
	/// Copy of whichever step count was last decremented, so it reads as the number of steps left
	/// in the current move.
	/// </summary>
	public static int count;
	/// <summary>
	/// One move covers offset × walkSpeed units, which is 25 × 0.4 = 10. This matches the 10-unit
	/// cell spacing that ObjectJudge uses. The ice effects set 50 × 0.2, which also gives 10, so a
	/// slowed move still ends on a cell.
	/// </summary>
	public static float walkSpeed = 0.4f;
	public static int offset = 25;
	/// <summary>
	/// Stays false from Init until UpdatePosition or UpdateXuesePosition runs two seconds later.
	/// Until then FixedUpdate movement, OnGUI and the world-5 monster refill are all skipped.
	/// </summary>
	private bool isBegin;
	/// <summary>
	/// Blocks a move when true. ObjectJudge sets it for a blocked cell, and the trap methods set it
	/// for their duration. OnGUI clears it at the end of each HUD pass unless isTrap is set, so a
	/// block lasts only for the press that found it.
	/// </summary>
	private bool isStop;
	private Vector3 rolePosition;
	public GameObject monsterPre;
	public GameObject guaiwu1Pre;
	public GameObject guaiwu2Pre;
	public GameObject Boss1Pre;
	public GameObject Boss2Pre;
	public GameObject Boss3Pre;
	public GameObject Boss4Pre;
	/// <summary>
	/// delay is re-rolled every 8 seconds by TimeTask. delayTime and waitTime let StandAnimator
	/// play the wait animation for 3 seconds about once every delay seconds while the role is idle.
	/// </summary>
	private int delay;
	private float delayTime;
	private float waitTime;
	public Material[] material_Transparents;
	public Material[] ori_material;
	public Texture[] lightRoles;
	/// <summary>
	/// While true, OnGUI draws the item purchase dialog instead of the HUD, and the pause key is
	/// ignored. It is set when a slot with a count of zero is clicked.
	/// </summary>
	private bool isDialogPay;
	private ItemType currentHitItem;
	/// <summary>
	/// Gold cost of the current purchase. OnGUI recalculates it on every pass as payCount × the
	/// item's unit price, and it is read again by GoldResult.
	/// </summary>
	private int payTotal;
	/// <summary>
	/// Set true by UpdateXuesePosition. While true, OnGUI shows the per-level item list with time
	/// stopped, until its close button is pressed.
	/// </summary>
	private bool isZengsong;
	public Texture2D frontBtn;
	public Texture2D backBtn;
	public Texture2D leftBtn;
	public Texture2D rightBtn;
	public Texture2D directionBg;
	public Texture2D pauseBtn;
	public Texture2D cameraBtn;
	public Texture2D potenceBtn;
	public Texture2D arcaneBtn;
	public Texture2D arcaneExplosionBtn;
	public Texture2D transparentBtn;
	public Texture2D freezeBtn;
	public Texture2D fireBtn;
	public Texture2D boss1Icon;
	public Texture2D boss2Icon;
	public Texture2D boss3Icon;
	public Texture2D boss4Icon;
	public Texture2D xuetiaoBg1;
	public Texture2D xuetiaoBg2;
	public Texture2D shaguaiBg;
	public Texture2D bossNameBg;
	public Texture2D iconRed;
	public Texture2D iconWhite;
	public Texture2D iconYellow;
	public Texture2D dialogPayBg;
	public Texture2D dialogPayBg2;
	public Texture2D dialogPayMask;
	public Texture2D dialogPayAddBtn;
	public Texture2D dialogPayReduceBtn;
	public Texture2D itemFireIcon;
	public Texture2D itemPotenceIcon;
	public Texture2D itemArcaneIcon;
	public Texture2D itemArcaneExplosionIcon;
	public Texture2D itemTransparentIcon;
	public Texture2D itemFreezeIcon;
	public Texture2D dialogNo;
	public Texture2D dialogYes;
	/// <summary>
	/// Per-level bonus counts set in UpdateXuesePosition. OnGUI adds them to the saved item counts
	/// and spends them before the saved stock. In normal worlds they stay at zero.
	/// </summary>
	private int potence_linshi;
	private int transparent_linshi;
	private int arcane_linshi;
	private int fire_linshi;
	private int freeze_linshi;
	private int arcaneExplosion_linshi;
	public Texture2D cystleA;
	public Texture2D cystleB;
	public Texture2D cystleC;
	public Texture2D cystle1;
	public Texture2D cystle2;
	public Texture2D cystle3;
	public Texture2D hintTextBg;
	public Texture2D zengsongClose;
	public Texture2D dialogzengsong;
	public Texture2D coinsBg;
	public Texture2D coinspic;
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
	private float walkTime;
	private Rect frontRect;
	private Rect backRect;
	private Rect leftRect;
	private Rect rightRect;
	private Rect directionBgRect;
	private Rect pauseBtnRect;
	private Rect cameraBtnRect;
	private Rect kuang1Rect;
	private Rect bossIconRect;
	private Rect xuetiaoBg1Rect;
	private Rect xuetiaoBg2Rect;
	private Rect shaguaiBgRect;
	private Rect bossNameBgRect;
	private Rect bossNameTextRect;
	private Rect iconRedRect;
	private Rect dialogPayBgRect;
	private Rect dialogPayAddBtnRect;
	private Rect dialogPayReduceBtnRect;
	private Rect itemIconRect;
	private Rect itemCountRect;
	private Rect dialogNoRect;
	private Rect dialogYesRect;
	private Rect dialogPayMaskRect;
	private Rect cystleARect;
	private Rect cystleBRect;
	private Rect cystleCRect;
	private Rect hintTextBgRect;
	private Rect hintTextRect;
	private Rect zengsongCloseRect;
	private Rect buyTextRect;
	private Rect coinsBgRect;
	private Rect coinRect;
	private Rect item1Rect;
	private Rect item2Rect;
	private Rect item3Rect;
	private Rect item4Rect;
	private Rect item5Rect;
	private Rect item6Rect;
	private Rect itemCount1Rect;
	private Rect itemCount2Rect;
	private Rect itemCount3Rect;
	private Rect itemCount4Rect;
	private Rect itemCount5Rect;
	private Rect itemCount6Rect;
	private Rect itemPriceRect;
	private Rect levelTextRect;
	private Rect buyBgRect;
	private Rect priceTextRect;
	private Rect mo9BtnRect;
	private Rect alipyBtnRect;
	private Rect closeBtnRect;
	public GUIStyle frontStyle;
	public GUIStyle backStyle;
	public GUIStyle rightStyle;
	public GUIStyle leftStyle;
	public GUIStyle pauseStyle;
	public GUIStyle cameraStyle;
	public GUIStyle potenceBtnStyle;
	public GUIStyle arcaneBtnStyle;
	public GUIStyle arcaneExplosionBtnStyle;
	public GUIStyle transparentBtnStyle;
	public GUIStyle freezeBtnStyle;
	public GUIStyle fireBtnStyle;
	public GUIStyle bossNameStyle;
	public GUIStyle shaguaiTextStyle;
	public GUIStyle iconKouxueStyle;
	public GUIStyle dialogNoStyle;
	public GUIStyle dialogYesStyle;
	public GUIStyle itemCountStyle;
	public GUIStyle itemPriceStyle;
	public GUIStyle zengsongStyle;
	public GUIStyle hintTextStyle;
	public GUIStyle zengsongCloseStyle;
	public GUIStyle levelFontStyle;
	private GUIStyle buyPriceTextStyle;
	private GUIStyle mo9BtnStyle;
	private GUIStyle alipyBtnStyle;
	private GUIStyle closeBtnStyle;
	private Quaternion frontRotation = Quaternion.Euler(new Vector3(0, 0, 0));
	private Quaternion backRotation = Quaternion.Euler(new Vector3(0, 180, 0));
	private Quaternion leftRotation = Quaternion.Euler(new Vector3(0, -90, 0));
	private Quaternion rightRotation = Quaternion.Euler(new Vector3(0, 90, 0));
	/// <summary>
	/// Set on every walked step and cleared by StandAnimator once it has disabled the pushed box's
	/// BoxTrigger. This keeps the trigger on only while the role is moving.
	/// </summary>
	private bool isBoxStop = true;
	public Texture2D[] zengsongItems;
	/// <summary>
	/// Six item slot rectangles. Slot 0 is the rightmost and slot 5 is the leftmost, and OnGUI
	/// fills them in itemNames order.
	/// </summary>
	private Rect[] kuangRects;
	private Rect[] kuangTextRects;
	private Rect[] zengsongRects;
	private Rect[] zengsongCountRects;
	private GUIStyle numStyle;
	private GUIStyle kuangTextStyle;
	private ItemType currentItem;
	private string[] itemNames;
	public Texture2D[] loadings;
	GUIStyle buyTextStyle;
	GUIStyle buyNumStyle;
	GUIStyle goldNumStyle;
	/// <summary>
	/// Quantity text in the purchase dialog. OnGUI forces it back into the range 1–99 on every pass
	/// and resets it to 5 whenever the dialog closes or the text is not a number.
	/// </summary>
	string payCount = "5";
	/// <summary>
	/// Gold pack size chosen by invPrice. OnGUI compares it against fixed strings to pick a pay
	/// code, so the values here and in invPrice must match exactly.
	/// </summary>
	string coins = "0";
	string price;
	string desc;
	/// <summary>
	/// Monster indexes already picked by the current ArcaneExplosion use, so that no monster is
	/// picked twice.
	/// </summary>
	List<int> indexList = new List<int>();
	int index1, index2, index3, index4, index5, index6;
	/// <summary>
	/// Slot index where each item type was last used. The cooldown overlay is drawn on that slot.
	/// </summary>
	int m1, m2, m3, m4, m5, m6;
	float index1Time, index2Time, index3Time, index4Time, index5Time, index6Time;
	/// <summary>
	/// Amounts shown next to zengsongItems in the isZengsong dialog, one array per level, six
	/// entries each, in the order of zengsongRects.
	/// </summary>
	private int[] zengsong1Count;
	private int[] zengsong2Count;
	private int[] zengsong3Count;
	private int[] zengsong4Count;
	private bool isBuy;
	private bool isYun;
	private float guaiwuTime;
	/// <summary>
	/// Cooldown-ready flag for each item type (Potence, Transparent, Freeze, ArcaneExplosion,
	/// Arcane, Fire). While a flag is false, the matching slot ignores clicks and shows the
	/// loadings animation.
	/// </summary>
	bool isHit1 = true, isHit2 = true, isHit3 = true, isHit4 = true, isHit5 = true, isHit6 = true;
	float time;
	/// <summary>
	/// A step is taken once time reaches duration / fps, which is 0.2 / 25 = 0.008 seconds. If the
	/// fixed timestep is longer than that, FixedUpdate takes one step per call.
	/// </summary>
	float fps = 25;
	float duration = 0.2f;
	GameObject targetObj;
	GameObject targetObj2;
	GameObject boxObj;
	GameObject firstObj;
	int transparentCount;
	/// <summary>
	/// Rounded position recorded when the next cell is a trap. The trap trigger methods move the
	/// role back to this position.
	/// </summary>
	Vector3 prevVector;
	/// <summary>
	/// isTrap keeps isStop from being cleared. isLight swaps opposite directions in OnGUI. isIce
	/// asks the idle FixedUpdate to undo the ice slowdown. isFire makes ObjectJudge skip its cell
	/// checks.
	/// </summary>
	bool isTrap, isLight, isIce, isFire;
	/// <summary>
	/// Seconds between freezes on world 5 level 2, scaled by the kangxingBili value. It starts at
	/// 15 and is re-rolled to 30–39 after each freeze.
	/// </summary>
	private int iceInterval = 15;
	private float iceTime;
	private bool isIceFlag = true;
	private Vector3 oriToPosition;
	/// <summary>
	/// True while the camera glides from its preset pose toward the role. OnGUI draws nothing until
	/// CameraTransform clears it.
	/// </summary>
	private bool isCameraInit = false;
	private bool isFlag = true;
	private Quaternion toRotation;
	private Vector3 toPosition;
	/// <summary>
	/// Switches the purchase dialog to the quick gold purchase view after the player could not
	/// afford an item.
	/// </summary>
	private bool isIab = false;

	void Start()
	{
		// Called before any layout math, because every Rect below multiplies by GUIConfig.scaleX
		// or scaleY.
		GUIConfig.GetGUIConfig();

		// These pay and close textures are private, so they are loaded from Resources here
		// whenever they have not already been set.
		if (buyBg == null)
		{
			buyBg = Resources.Load("Textures/Pay/zhifu") as Texture2D;
		}

		if (mo9Btn == null)
		{
			mo9Btn = Resources.Load("Textures/Pay/pay_btn_wan_normal") as Texture2D;
		}

		if (mo9BtnOn == null)
		{
			mo9BtnOn = Resources.Load("Textures/Pay/pay_btn_wan_selected") as Texture2D;
		}

		if (alipyBtn == null)
		{
			alipyBtn = Resources.Load("Textures/Pay/pay_btn_bao_normal") as Texture2D;
		}

		if (alipyBtnOn == null)
		{
			alipyBtnOn = Resources.Load("Textures/Pay/pay_btn_bao_selected") as Texture2D;
		}

		if (closeBtn == null)
		{
			closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
		}

		if (closeBtnOn == null)
		{
			closeBtnOn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
		}

		kuangRects = new Rect[6];
		itemNames = new string[] { ItemType.Fire.ToString(), ItemType.Arcane.ToString(), ItemType.ArcaneExplosion.ToString(), ItemType.Freeze.ToString(), ItemType.Transparent.ToString(), ItemType.Potence.ToString() };
		kuangTextRects = new Rect[6];
		directionBgRect = new Rect(140 * GUIConfig.scaleX, Screen.height - 210 * GUIConfig.scaleY, directionBg.width * GUIConfig.scaleX, directionBg.height * GUIConfig.scaleY);
		frontRect = new Rect(directionBgRect.x - frontBtn.width * 0.14f * GUIConfig.scaleX, directionBgRect.y - frontBtn.height * 1.2f * GUIConfig.scaleY, frontBtn.width * GUIConfig.scaleX, frontBtn.height * GUIConfig.scaleY);
		backRect = new Rect(frontRect.x, directionBgRect.y + backBtn.height * 0.7f * GUIConfig.scaleY, backBtn.width * GUIConfig.scaleX, backBtn.height * GUIConfig.scaleY);
		leftRect = new Rect(directionBgRect.x - leftBtn.width * 1.1f * GUIConfig.scaleX, directionBgRect.y - leftBtn.height * 0.15f * GUIConfig.scaleY, leftBtn.width * GUIConfig.scaleX, leftBtn.height * GUIConfig.scaleY);
		rightRect = new Rect(directionBgRect.x + directionBgRect.width + 15 * GUIConfig.scaleX, leftRect.y, rightBtn.width * GUIConfig.scaleX, rightBtn.height * GUIConfig.scaleY);
		kuang1Rect = new Rect(Screen.width * 0.48f - potenceBtn.width * GUIConfig.scaleX, Screen.height - potenceBtn.height * GUIConfig.scaleX - 10 * GUIConfig.scaleX, potenceBtn.width * GUIConfig.scaleX, potenceBtn.height * GUIConfig.scaleX);
		// i runs 5 down to 0 while j runs 0 up to 5, so slot 0 sits furthest right. Each slot is
		// one width minus 15 × scaleX further right than the previous one, so they overlap
		// slightly. For example, with width 100 and scaleX 1, slot 0 starts 5 × 85 = 425 px right
		// of kuang1Rect and slot 5 starts at kuang1Rect itself.
		for (int i = kuangRects.Length - 1, j = 0; i >= 0; i--, j++)
		{
			kuangRects[j] = new Rect(kuang1Rect.x + kuang1Rect.width * i - 15 * GUIConfig.scaleX * i, kuang1Rect.y, kuang1Rect.width, kuang1Rect.height);
			// The count label is a 40 × 20 box set into the bottom-right corner of its slot.
			kuangTextRects[j] = new Rect(kuangRects[j].x + kuangRects[j].width - 45 * GUIConfig.scaleX, kuangRects[j].y + kuangRects[j].height - 40 * GUIConfig.scaleX, 40 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		}
		numStyle = new GUIStyle();
		numStyle.fontSize = (int)(25 * GUIConfig.scaleX);
		numStyle.normal.textColor = Color.white;
		numStyle.alignment = TextAnchor.MiddleLeft;
		numStyle.fontStyle = FontStyle.Bold;

		// The pause button sits at the top-right corner, and several other HUD elements (the
		// cystle slots, the counter background and the gold box) are placed relative to it.
		pauseBtnRect = new Rect(Screen.width - (pauseBtn.width + 20) * GUIConfig.scaleX, 10 * GUIConfig.scaleY, pauseBtn.width * GUIConfig.scaleX, pauseBtn.height * GUIConfig.scaleX);
		cameraBtnRect = new Rect(20 * GUIConfig.scaleX, pauseBtnRect.y, cameraBtn.width * GUIConfig.scaleX, cameraBtn.height * GUIConfig.scaleX);
		bossIconRect = new Rect(25 * GUIConfig.scaleX, 10 * GUIConfig.scaleX, boss1Icon.width * GUIConfig.scaleX, boss1Icon.height * GUIConfig.scaleX);
		bossNameTextRect = new Rect(bossIconRect.x + bossIconRect.width + 10 * GUIConfig.scaleX, bossIconRect.y + 10 * GUIConfig.scaleX, bossNameBg.width * GUIConfig.scaleX, bossNameBg.height * GUIConfig.scaleX);
		xuetiaoBg1Rect = new Rect(bossIconRect.x + bossIconRect.width + 10 * GUIConfig.scaleX, bossNameTextRect.y + bossNameTextRect.height + 10 * GUIConfig.scaleX, xuetiaoBg1.width * GUIConfig.scaleX, xuetiaoBg1.height * GUIConfig.scaleX);
		xuetiaoBg2Rect = new Rect(bossIconRect.x + bossIconRect.width + 10 * GUIConfig.scaleX, bossNameTextRect.y + bossNameTextRect.height + 10 * GUIConfig.scaleX, xuetiaoBg1.width * GUIConfig.scaleX, xuetiaoBg1.height * GUIConfig.scaleX);
		shaguaiBgRect = new Rect(pauseBtnRect.x - (shaguaiBg.width + 10) * GUIConfig.scaleX, pauseBtnRect.y + pauseBtnRect.height / 2 - shaguaiBg.height * GUIConfig.scaleX / 2, shaguaiBg.width * GUIConfig.scaleX, shaguaiBg.height * GUIConfig.scaleX);
		iconRedRect = new Rect(13 * GUIConfig.scaleX, -5 * GUIConfig.scaleX, iconRed.width * GUIConfig.scaleX, iconRed.height * GUIConfig.scaleX);

		// Centers the dialog on the screen. The dialog rects use scaleX for both axes, so they
		// keep their aspect ratio.
		dialogPayBgRect = new Rect((Screen.width - dialogPayBg.width * GUIConfig.scaleX) / 2, (Screen.height - dialogPayBg.height * GUIConfig.scaleX) / 2, dialogPayBg.width * GUIConfig.scaleX, dialogPayBg.height * GUIConfig.scaleX);
		itemIconRect = new Rect(Screen.width / 2 - 220 * GUIConfig.scaleX, Screen.height / 2 - 30 * GUIConfig.scaleX, 90 * GUIConfig.scaleX, 90 * GUIConfig.scaleX);
		itemCountRect = new Rect((Screen.width - 50 * GUIConfig.scaleX) / 2, Screen.height / 2 - 0, 50 * GUIConfig.scaleX, 50 * GUIConfig.scaleX);
		itemPriceRect = new Rect(Screen.width / 2 + 150 * GUIConfig.scaleX, Screen.height / 2 - 0, 50 * GUIConfig.scaleX, 50 * GUIConfig.scaleX);
		dialogPayReduceBtnRect = new Rect(itemCountRect.x - (dialogPayReduceBtn.width + 10) * GUIConfig.scaleX, Screen.height / 2 - 0, dialogPayReduceBtn.width * GUIConfig.scaleX, dialogPayReduceBtn.height * GUIConfig.scaleX);
		dialogPayAddBtnRect = new Rect(itemCountRect.x + (dialogPayAddBtn.width + 10) * GUIConfig.scaleX, Screen.height / 2 - 0, dialogPayAddBtn.width * GUIConfig.scaleX, dialogPayAddBtn.height * GUIConfig.scaleX);
		dialogPayMaskRect = new Rect(0, 0, Screen.width, Screen.height);
		dialogNoRect = new Rect((Screen.width - dialogNo.width * GUIConfig.scaleX) / 2 - 150 * GUIConfig.scaleX, dialogPayBgRect.y + dialogPayBgRect.height - dialogNo.height * GUIConfig.scaleX, dialogNo.width * GUIConfig.scaleX, dialogNo.height * GUIConfig.scaleX);
		dialogYesRect = new Rect((Screen.width + dialogYes.width * GUIConfig.scaleX) / 2 + 50 * GUIConfig.scaleX, dialogNoRect.y, dialogYes.width * GUIConfig.scaleX, dialogYes.height * GUIConfig.scaleX);

		// Three crystal slots at 3, 2 and 1 cystle widths left of the pause button, drawn at 0.8
		// scale.
		cystleARect = new Rect(pauseBtnRect.x - cystle1.width * GUIConfig.scaleX * 3, pauseBtnRect.y, cystle1.width * GUIConfig.scaleX * 0.8f, cystle1.height * GUIConfig.scaleX * 0.8f);
		cystleBRect = new Rect(pauseBtnRect.x - cystle1.width * GUIConfig.scaleX * 2, pauseBtnRect.y, cystle1.width * GUIConfig.scaleX * 0.8f, cystle1.height * GUIConfig.scaleX * 0.8f);
		cystleCRect = new Rect(pauseBtnRect.x - cystle1.width * GUIConfig.scaleX * 1, pauseBtnRect.y, cystle1.width * GUIConfig.scaleX * 0.8f, cystle1.height * GUIConfig.scaleX * 0.8f);
		levelTextRect = new Rect(Screen.width / 2 - 100 * GUIConfig.scaleX, 10 * GUIConfig.scaleY, 250 * GUIConfig.scaleX, 120 * GUIConfig.scaleY);

		// Lays out the isZengsong dialog as two rows of three, at height / 2.5 and height / 1.9.
		// All six rects are sized from zengsongItems[0], so the item textures are assumed to share
		// its size.
		item1Rect = new Rect(Screen.width / 2 - zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 2.8f, Screen.height / 2.5f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);
		item2Rect = new Rect(Screen.width / 2 - zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 0.7f, Screen.height / 2.5f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);
		item3Rect = new Rect(Screen.width / 2 + zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 1.3f, Screen.height / 2.5f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);
		item4Rect = new Rect(Screen.width / 2 - zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 2.8f, Screen.height / 1.9f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);
		item5Rect = new Rect(Screen.width / 2 - zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 0.7f, Screen.height / 1.9f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);
		item6Rect = new Rect(Screen.width / 2 + zengsongItems[0].width * 0.5f * GUIConfig.scaleX * 1.3f, Screen.height / 1.9f, zengsongItems[0].width * GUIConfig.scaleX * 0.5f, zengsongItems[0].height * GUIConfig.scaleX * 0.5f);

		itemCount1Rect = new Rect(item1Rect.x + item1Rect.width, item1Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		itemCount2Rect = new Rect(item2Rect.x + item2Rect.width, item2Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		itemCount3Rect = new Rect(item3Rect.x + item3Rect.width, item3Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		itemCount4Rect = new Rect(item4Rect.x + item4Rect.width, item4Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		itemCount5Rect = new Rect(item5Rect.x + item5Rect.width, item5Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);
		itemCount6Rect = new Rect(item6Rect.x + item6Rect.width, item6Rect.y + item1Rect.height * 0.5f, 20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX);

		zengsongRects = new Rect[] { item1Rect, item2Rect, item3Rect, item4Rect, item5Rect, item6Rect };
		zengsongCountRects = new Rect[] { itemCount1Rect, itemCount2Rect, itemCount3Rect, itemCount4Rect, itemCount5Rect, itemCount6Rect };
		// Each array holds six counts that line up with zengsongItems and zengsongRects. OnGUI
		// chooses the array by Config.currentLevel.
		zengsong1Count = new int[] { 1, 1, 2, 1, 2, 0 };
		zengsong2Count = new int[] { 1, 1, 3, 2, 2, 0 };
		zengsong3Count = new int[] { 1, 1, 2, 1, 2, 1 };
		zengsong4Count = new int[] { 2, 2, 4, 3, 4, 1 };

		hintTextBgRect = new Rect(dialogPayBgRect.x + 50 * GUIConfig.scaleX, dialogPayBgRect.y + dialogPayBgRect.height - hintTextBg.height * GUIConfig.scaleX * 1.5f, hintTextBg.width * GUIConfig.scaleX, hintTextBg.height * GUIConfig.scaleX);
		hintTextRect = new Rect(hintTextBgRect.x + hintTextBgRect.width + 10 * GUIConfig.scaleX, hintTextBgRect.y, 400 * GUIConfig.scaleX, 50 * GUIConfig.scaleX);
		zengsongCloseRect = new Rect(dialogPayBgRect.x + dialogPayBgRect.width - zengsongClose.width * GUIConfig.scaleX, dialogPayBgRect.y + 20 * GUIConfig.scaleX, zengsongClose.width * GUIConfig.scaleX * 0.8f, zengsongClose.height * GUIConfig.scaleX * 0.8f);
		buyTextRect = new Rect(dialogPayBgRect.xMin, dialogPayBgRect.yMin + 20 * GUIConfig.scaleX, dialogPayBgRect.width, dialogPayBgRect.height);
		coinsBgRect = new Rect(Screen.width - coinsBg.width * GUIConfig.scaleX, pauseBtnRect.yMax + 20 * GUIConfig.scaleY, coinsBg.width * GUIConfig.scaleX, coinsBg.height * GUIConfig.scaleY);
		coinRect = new Rect(coinsBgRect.x + 5 * GUIConfig.scaleX, coinsBgRect.y + coinsBgRect.height / 2 - coinspic.height * GUIConfig.scaleX / 2 + 2 * GUIConfig.scaleX, coinspic.width * GUIConfig.scaleX, coinspic.height * GUIConfig.scaleY);

		buyBgRect = new Rect(Screen.width / 2 - buyBg.width / 2 * GUIConfig.scaleX, Screen.height / 2 - buyBg.height / 2 * GUIConfig.scaleY, buyBg.width * GUIConfig.scaleX, buyBg.height * GUIConfig.scaleY);
		priceTextRect = new Rect(610 * GUIConfig.scaleX, 240 * GUIConfig.scaleY, 150 * GUIConfig.scaleX, 45 * GUIConfig.scaleY);
		closeBtnRect = new Rect(buyBgRect.xMax - closeBtn.width * GUIConfig.scaleX, buyBgRect.yMin, closeBtn.width * GUIConfig.scaleX, closeBtn.height * GUIConfig.scaleY);
		mo9BtnRect = new Rect(350 * GUIConfig.scaleX, 400 * GUIConfig.scaleY, mo9Btn.width * GUIConfig.scaleX, mo9Btn.height * GUIConfig.scaleY);
		alipyBtnRect = new Rect(670 * GUIConfig.scaleX, 400 * GUIConfig.scaleY, alipyBtn.width * GUIConfig.scaleX, alipyBtn.height * GUIConfig.scaleY);

		bossNameStyle.fontSize = (int)(35 * GUIConfig.scaleX);
		shaguaiTextStyle.fontSize = (int)(30 * GUIConfig.scaleX);
		shaguaiTextStyle.contentOffset = new Vector2(80 * GUIConfig.scaleX, 0);
		iconKouxueStyle = new GUIStyle();
		iconKouxueStyle.alignment = TextAnchor.MiddleCenter;
		iconKouxueStyle.fontSize = (int)(50 * GUIConfig.scaleX);

		goldNumStyle = new GUIStyle();
		goldNumStyle.alignment = TextAnchor.MiddleCenter;
		goldNumStyle.normal.textColor = Color.white;
		goldNumStyle.fontSize = (int)(50 * GUIConfig.scaleX);

		itemCountStyle.alignment = TextAnchor.MiddleCenter;
		itemCountStyle.fontSize = (int)(40 * GUIConfig.scaleX);
		itemCountStyle.fontStyle = FontStyle.Bold;

		itemPriceStyle.alignment = TextAnchor.MiddleCenter;
		itemPriceStyle.fontSize = (int)(40 * GUIConfig.scaleX);
		itemPriceStyle.fontStyle = FontStyle.Bold;

		zengsongStyle.alignment = TextAnchor.MiddleCenter;
		zengsongStyle.fontSize = (int)(35 * GUIConfig.scaleX);
		zengsongStyle.fontStyle = FontStyle.Bold;

		hintTextStyle.alignment = TextAnchor.MiddleLeft;
		hintTextStyle.fontSize = (int)(18 * GUIConfig.scaleX);
		hintTextStyle.fontStyle = FontStyle.Bold;
		hintTextStyle.wordWrap = true;

		levelFontStyle = new GUIStyle();
		levelFontStyle.alignment = TextAnchor.MiddleLeft;
		levelFontStyle.fontSize = (int)(40 * GUIConfig.scaleX);
		levelFontStyle.fontStyle = FontStyle.Bold;
		levelFontStyle.normal.textColor = Color.white;
		levelFontStyle.wordWrap = true;

		buyTextStyle = new GUIStyle();
		buyTextStyle.alignment = TextAnchor.UpperCenter;
		buyTextStyle.normal.textColor = new Color(1f, 0.56f, 0f);
		buyTextStyle.fontSize = (int)(50 * GUIConfig.scaleX);
		buyTextStyle.fontStyle = FontStyle.Bold;

		buyNumStyle = new GUIStyle();
		buyNumStyle.alignment = TextAnchor.MiddleCenter;
		buyNumStyle.normal.textColor = Color.black;
		buyNumStyle.fontSize = (int)(30 * GUIConfig.scaleX);
		buyNumStyle.fontStyle = FontStyle.Bold;

		mo9BtnStyle = new GUIStyle();
		mo9BtnStyle.normal.background = mo9Btn;
		mo9BtnStyle.active.background = mo9BtnOn;

		alipyBtnStyle = new GUIStyle();
		alipyBtnStyle.normal.background = alipyBtn;
		alipyBtnStyle.active.background = alipyBtnOn;

		closeBtnStyle = new GUIStyle();
		closeBtnStyle.normal.background = closeBtn;
		closeBtnStyle.active.background = closeBtnOn;

		buyPriceTextStyle = new GUIStyle();
		buyPriceTextStyle.fontSize = (int)(40 * GUIConfig.scaleY);
		buyPriceTextStyle.alignment = TextAnchor.MiddleCenter;
		buyPriceTextStyle.normal.textColor = Color.yellow;
		buyPriceTextStyle.fontStyle = FontStyle.Bold;
	}

	/// <summary>
	/// Starts a normal level. Reset runs first so that static speed values left over from an ice
	/// effect do not carry over. The role and monsters are instantiated at their prefab positions
	/// and are moved into place only when UpdatePosition runs two seconds later.
	/// </summary>
	public void Init()
	{
		isBegin = false;
		isIceFlag = false;
		Reset();
		ComponentFactory.soundManager.PlayLevelBgMusic(Config.currentWorld);
		ChaneCamera();
		Config.currentItemList.Clear();
		// The animator is cached from the new role. Every animation helper and OnGUI use it, so
		// OnGUI must not reach the HUD before this point.
		roleObj = Instantiate(rolePre) as GameObject;
		animator = roleObj.GetComponent<Animator>();
		rolePosition = LocalCache.GetPersonVector();
		// The chuansongPre effect is spawned at the saved start point and is not tracked
		// afterward.
		Instantiate(chuansongPre, rolePosition, chuansongPre.transform.rotation);
		toRotation = transform.rotation;
		// toRotation keeps the preset rotation from ChaneCamera. toPosition keeps the preset
		// height but centers on the role, 30 units back on z. CameraTransform glides toward this
		// pose.
		toPosition = new Vector3(rolePosition.x, transform.position.y, rolePosition.z - 30);
		int monsterCount = LocalCache.GetMonsterCount();
		monsterObjs = new GameObject[monsterCount];
		for (int i = 0; i < monsterCount; i++)
		{
			monsterObjs[i] = Instantiate(monsterPre) as GameObject;
		}

		Config.currentMode = GameMode.MainPlay;
		// UpdatePosition runs once after 2 seconds. TimeTask starts at the same moment and then
		// repeats every 8 seconds to re-roll the wait-animation interval.
		Invoke("UpdatePosition", 2);
		InvokeRepeating("TimeTask", 2, 8);
	}

	/// <summary>
	/// Starts a world-5 level. Compared with Init it adds long-range monsters and a per-level boss.
	/// UpdateXuesePosition, which runs two seconds later, must find every array it fills here.
	/// </summary>
	public void InitXuese()
	{
		Reset();
		isBegin = false;
		isIceFlag = false;
		ComponentFactory.soundManager.PlayLevelBgMusic(Config.currentWorld);
		ChaneCamera();
		Config.currentItemList.Clear();
		roleObj = Instantiate(rolePre) as GameObject;
		animator = roleObj.GetComponent<Animator>();
		rolePosition = LocalCache.GetPersonVector();
		Instantiate(chuansongPre, rolePosition, chuansongPre.transform.rotation);
		toRotation = transform.rotation;
		toPosition = new Vector3(rolePosition.x, transform.position.y, rolePosition.z - 30);
		int monsterCount = LocalCache.GetMonsterCount();
		monsterObjs = new GameObject[monsterCount];
		for (int i = 0; i < monsterCount; i++)
		{
			monsterObjs[i] = Instantiate(guaiwu1Pre) as GameObject;
		}
		// The counts from LocalCache must match the counts UpdateXuesePosition and the Update
		// refill read, because positions are looked up by the same indexes.
		int yuancheng = LocalCache.GetLongMonsterCount();
		yuanchengObjs = new GameObject[yuancheng];
		for (int i = 0; i < yuancheng; i++)
		{
			yuanchengObjs[i] = Instantiate(guaiwu2Pre) as GameObject;
		}

		// Levels 0–3 each get one boss prefab. For any other level this switch instantiates no
		// boss.
		switch (Config.currentLevel)
		{
			case 0:
				bossObj = Instantiate(Boss1Pre) as GameObject;
				break;
			case 1:
				bossObj = Instantiate(Boss2Pre) as GameObject;
				break;
			case 2:
				bossObj = Instantiate(Boss3Pre) as GameObject;
				break;
			case 3:
				bossObj = Instantiate(Boss4Pre) as GameObject;
				break;
		}

		Config.currentMode = GameMode.MainPlay;
		Invoke("UpdateXuesePosition", 2);
		InvokeRepeating("TimeTask", 2, 8);
	}

	/// <summary>
	/// Reads &amp;&amp; before ||, so Escape pauses only on Android while F12 pauses on any
	/// platform. The toggle is ignored while a purchase view is open, so those views keep control
	/// of Time.timeScale.
	/// </summary>
	void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F12))
		{
			if (!isDialogPay && !isBuy)
			{
				if (Config.currentMode == GameMode.MainPlay)
				{
					Config.currentMode = GameMode.Pause;
					Time.timeScale = 0;
				}
				else if (Config.currentMode == GameMode.Pause)
				{
					Config.currentMode = GameMode.MainPlay;
					Time.timeScale = 1;
				}
			}
		}

		// Every 45 seconds on world 5, tops the monster population back up to the combined short-
		// and long-range total. guaiwuTime starts at 0, so the first top-up happens once 45
		// seconds of game time have passed.
		if (Config.currentMode == GameMode.MainPlay && Config.currentWorld == 5 && isBegin)
		{
			if (Time.time - guaiwuTime > 45)
			{
				guaiwuTime = Time.time;
				GameObject[] monsters = GameObject.FindGameObjectsWithTag(ElementTag.Monster.ToString());
				// If more monsters are tagged than the expected total, this is negative and the
				// loop does nothing.
				int subCount = (LocalCache.GetMonsterCount() + LocalCache.GetLongMonsterCount()) - monsters.Length;
				for (int i = 0; i < subCount; i++)
				{
					int type = Random.Range(0, 10);
					// Even rolls (0, 2, 4, 6, 8) are 5 of the 10 values, so each spawn picks the
					// short or long type with equal odds, at a random start point of that type.
					if (type % 2 == 0)
					{
						int index = Random.Range(0, LocalCache.GetMonsterCount());
						Instantiate(guaiwu1Pre, LocalCache.GetMonsterObject(index), monsterPre.transform.rotation);
					}
					else
					{
						int index = Random.Range(0, LocalCache.GetLongMonsterCount());
						Instantiate(guaiwu2Pre, LocalCache.GetLongMonsterObject(index), monsterPre.transform.rotation);
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the level's camera preset as six comma-separated numbers: position x, y, z, then Euler
	/// angles x, y, z. Fewer than six fields or a non-number makes the parse fail.
	/// </summary>
	private void ChaneCamera()
	{
		string values = string.Empty;
		if (Config.currentWorld != 5)
		{
			values = Config.cameraTransformList[Config.currentLevel];
		}
		else
		{
			values = Config.xueseCameraTransformList[Config.currentLevel];
		}
		// float.Parse uses the current culture, so the preset strings depend on that culture's
		// decimal separator.
		string[] tempValues = values.Split(',');
		transform.position = new Vector3(float.Parse(tempValues[0]), float.Parse(tempValues[1]), float.Parse(tempValues[2]));
		transform.rotation = Quaternion.Euler(new Vector3(float.Parse(tempValues[3]), float.Parse(tempValues[4]), float.Parse(tempValues[5])));
	}

	/// <summary>
	/// Runs two seconds after Init. It moves the role and monsters to their saved positions, turns
	/// camera following off and starts the glide by setting isCameraInit and isBegin. It also
	/// resets the animator to the standing state and restarts the wait timer.
	/// </summary>
	void UpdatePosition()
	{
		Config.isFollow = false;
		isBegin = true;
		isCameraInit = true;
		roleObj.transform.position = rolePosition;
		roleObj.transform.rotation = rolePre.transform.rotation;
		int monsterCount = LocalCache.GetMonsterCount();
		for (int i = 0; i < monsterCount; i++)
		{
			monsterObjs[i].transform.position = LocalCache.GetMonsterObject(i);
		}
		currentDirection = RoleDirection.Left;
		CancelInvoke("UpdatePosition");
		waitTime = Time.time;
		animator.SetBool("wait", false);
		animator.SetInteger("walk", 0);
		animator.SetInteger("tui", 0);
		animator.SetInteger("attack", 0);
		animator.SetBool("stand", true);
	}

	/// <summary>
	/// The world-5 version of UpdatePosition. It also places the long-range monsters and the boss,
	/// grants the level's bonus item counts and opens the isZengsong dialog.
	/// </summary>
	void UpdateXuesePosition()
	{
		Config.isFollow = false;
		isBegin = true;
		isCameraInit = true;
		roleObj.transform.position = rolePosition;
		roleObj.transform.rotation = rolePre.transform.rotation;
		int monsterCount = LocalCache.GetMonsterCount();
		for (int i = 0; i < monsterCount; i++)
		{
			monsterObjs[i].transform.position = LocalCache.GetMonsterObject(i);
		}
		int yuancheng = LocalCache.GetLongMonsterCount();
		for (int i = 0; i < yuancheng; i++)
		{
			yuanchengObjs[i].transform.position = LocalCache.GetLongMonsterObject(i);
		}
		bossObj.transform.position = LocalCache.GetBossVector();
		currentDirection = RoleDirection.Left;
		CancelInvoke("UpdatePosition");
		waitTime = Time.time;
		animator.SetBool("wait", false);
		animator.SetInteger("walk", 0);
		animator.SetInteger("tui", 0);
		animator.SetInteger("attack", 0);
		animator.SetBool("stand", true);

		// Sets the bonus uses for each item on this level. Levels outside 0–3 use the default row.
		switch (Config.currentLevel)
		{
			case 0:
				potence_linshi = 1;
				transparent_linshi = 1;
				arcane_linshi = 2;
				fire_linshi = 1;
				freeze_linshi = 2;
				arcaneExplosion_linshi = 0;
				break;
			case 1:
				potence_linshi = 3;
				transparent_linshi = 2;
				arcane_linshi = 5;
				fire_linshi = 4;
				freeze_linshi = 4;
				arcaneExplosion_linshi = 2;
				break;
			case 2:
				potence_linshi = 2;
				transparent_linshi = 3;
				arcane_linshi = 5;
				fire_linshi = 3;
				freeze_linshi = 4;
				arcaneExplosion_linshi = 1;
				break;
			case 3:
				potence_linshi = 5;
				transparent_linshi = 3;
				arcane_linshi = 5;
				fire_linshi = 3;
				freeze_linshi = 5;
				arcaneExplosion_linshi = 2;
				break;
			default:
				potence_linshi = 2;
				transparent_linshi = 1;
				arcane_linshi = 5;
				fire_linshi = 3;
				freeze_linshi = 3;
				arcaneExplosion_linshi = 1;
				break;
		}

		// The dialog becomes visible only when OnGUI passes its gate, which happens after the
		// camera glide ends.
		isZengsong = true;
	}

	/// <summary>
	/// Runs only in MainPlay. The camera follows the role at a fixed height and 30 units back once
	/// the glide has handed over. Then at most one queued step is taken. When no steps remain, the
	/// idle branch resets flags and runs the level-specific timed effects.
	/// </summary>
	void FixedUpdate()
	{
		if (Config.currentMode == GameMode.MainPlay)
		{
			if (Config.isFollow)
			{
				if (isBegin)
				{
					if (Config.currentWorld != 5)
					{
						transform.position = new Vector3(roleObj.transform.position.x, transform.position.y, roleObj.transform.position.z - 30);
					}
					else
					{
						transform.position = new Vector3(roleObj.transform.position.x, transform.position.y, roleObj.transform.position.z - 30);
					}
				}
			}

			if (isBegin)
			{
				if (frontCount > 0)
				{
					time += Time.deltaTime;
					// time collects delta time across ticks and is shared by the four directions,
					// so the step rate is the same whichever direction is active.
					if (time >= duration / fps)
					{
						isBoxStop = true;
						roleObj.transform.position = new Vector3(roleObj.transform.position.x, roleObj.transform.position.y, roleObj.transform.position.z + walkSpeed);

						frontCount--;
						count = frontCount;
						time = 0;
					}
				}
				else if (backCount > 0)
				{
					time += Time.deltaTime;
					if (time >= duration / fps)
					{
						isBoxStop = true;
						roleObj.transform.position = new Vector3(roleObj.transform.position.x, roleObj.transform.position.y, roleObj.transform.position.z - walkSpeed);

						backCount--;
						count = backCount;
						time = 0;
					}
				}
				else if (leftCount > 0)
				{
					time += Time.deltaTime;
					if (time >= duration / fps)
					{
						isBoxStop = true;
						roleObj.transform.position = new Vector3(roleObj.transform.position.x - walkSpeed, roleObj.transform.position.y, roleObj.transform.position.z);

						leftCount--;
						count = leftCount;
						time = 0;
					}
				}
				else if (rightCount > 0)
				{
					time += Time.deltaTime;
					if (time >= duration / fps)
					{
						isBoxStop = true;
						roleObj.transform.position = new Vector3(roleObj.transform.position.x + walkSpeed, roleObj.transform.position.y, roleObj.transform.position.z);

						rightCount--;
						count = rightCount;
						time = 0;
					}
				}
				else
				{
					// This branch runs whenever no step is queued. It is the only place that
					// clears the direction flags and isPush, so movement input stays locked to one
					// direction until the role comes to rest here.
					if (isIce)
					{
						IceTrapReset();
					}
					isFront = false;
					isBack = false;
					isLeft = false;
					isRight = false;
					isPush = false;
					// Keeps an attack animation from being replaced by stand or wait for 2 seconds
					// after AttackAnimator.
					if ((Time.time - attackTime) > 2)
					{
						StandAnimator();
					}
					// Once Config.isTongguan is set, leaving MainPlay stops this method, OnGUI and
					// the refill in Update.
					if (Config.isTongguan)
					{
						Config.currentMode = GameMode.None;
					}
					// On world 5 level 2 the role is frozen on a cycle. Once the interval has
					// passed, IceRole slows it, and StopIceRole clears isIceFlag 7 seconds later.
					// The next idle tick then restores normal speed and textures, sets the flag
					// again and restarts the interval timer. All of this happens only while the
					// role is idle.
					if (Config.currentWorld == 5 && Config.currentLevel == 2)
					{
						if (isIceFlag)
						{
							if ((Time.time - iceTime) > iceInterval * GameData.GetFloat(GameKey.kangxingBili.ToString(), 1))
							{
								Destroy(Instantiate(Resources.Load("Tips/Boss3Tip")), 3);
								IceRole();
								iceInterval = Random.Range(30, 40);
								iceTime = Time.time;
							}
						}
						else
						{
							// Both speeds are restored together so that one move still covers 10
							// units.
							walkSpeed = 0.4f;
							offset = 25;
							GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
							Material[] roleMagterials = roleMesh.renderer.materials;
							roleMagterials[0].mainTexture = lightRoles[2];
							roleMagterials[1].mainTexture = lightRoles[3];
							roleMagterials[2].mainTexture = lightRoles[4];
							isIceFlag = true;
							iceTime = Time.time;
						}
					}

					// Boss2Yun only sets isYun. The stun is applied here, the next time the role
					// is idle, so it never interrupts a move in progress.
					if (Config.currentWorld == 5 && Config.currentLevel == 1)
					{
						if (isYun)
						{
							Destroy(Instantiate(Resources.Load("Tips/Boss2Tip")), 3);
							CameraShake();
							BossYun();
							isYun = false;
						}
					}
				}
				// Called after the movement step so that the glide can hand over to following once
				// it ends.
				CameraTransform();
			}
		}
	}

	/// <summary>
	/// Same as the isYun branch in FixedUpdate, but applies the stun at once. Because it shakes the
	/// camera and shows a tip, it can be scheduled by name.
	/// </summary>
	void TimerYun()
	{
		Destroy(Instantiate(Resources.Load("Tips/Boss2Tip")), 3);
		CameraShake();
		BossYun();
	}

	/// <summary>
	/// Halves walkSpeed and doubles offset, which keeps one move at 10 units but takes twice as
	/// many ticks. It swaps in the frozen textures lightRoles[5..7], and isIceFlag is cleared 7
	/// seconds later.
	/// </summary>
	void IceRole()
	{
		walkSpeed = 0.2f;
		offset = 50;
		GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
		Material[] roleMagterials = roleMesh.renderer.materials;
		roleMagterials[0].mainTexture = lightRoles[5];
		roleMagterials[1].mainTexture = lightRoles[6];
		roleMagterials[2].mainTexture = lightRoles[7];
		isIceFlag = true;
		Invoke("StopIceRole", 7);
	}

	void StopIceRole()
	{
		isIceFlag = false;
	}

	/// <summary>
	/// Destroys only the instances stored in monsterObjs by Init or InitXuese. The null check
	/// covers a call before either of those has run.
	/// </summary>
	public void DestoryMonsters()
	{
		if (monsterObjs != null)
		{
			for (int i = 0; i < monsterObjs.Length; i++)
			{
				Destroy(monsterObjs[i]);
			}
		}
	}

	public Camera GetMainCamera()
	{
		return camera;
	}

	/// <summary>
	/// The role is at rest when no direction has steps left. This is the same condition FixedUpdate
	/// uses to enter its idle branch.
	/// </summary>
	public bool isRoleStop()
	{
		if (frontCount == 0 && backCount == 0 && leftCount == 0 && rightCount == 0)
		{
			return true;
		}
		return false;
	}

	public void ClearDirectionCount()
	{
		frontCount = 0;
		backCount = 0;
		leftCount = 0;
		rightCount = 0;
	}

	/// <summary>
	/// The walk animation plays unless ObjectJudge flagged a push. While Transparent is active,
	/// pushing also turns the role's collider into a trigger so that it passes through.
	/// </summary>
	private void WalkAnimator()
	{
		if (!isPush)
		{
			animator.SetInteger("walk", 1);
			animator.SetInteger("tui", 0);
			animator.SetInteger("attack", 0);
			animator.SetBool("stand", false);
			animator.SetBool("wait", false);
		}
		else
		{
			if (Config.currentItemList.Contains(ItemType.Transparent))
			{
				roleObj.GetComponent<BoxCollider>().isTrigger = true;
			}

			Push();
		}
	}

	private void WaitAnimator()
	{
		animator.SetInteger("walk", 0);
		animator.SetInteger("tui", 0);
		animator.SetInteger("attack", 0);
		animator.SetBool("stand", false);
		animator.SetBool("wait", true);
	}

	/// <summary>
	/// Plays the wait animation for 3 seconds after waitTime, then stand. Each time more than delay
	/// seconds (10–15) have passed since delayTime, both timers restart, so the wait animation
	/// comes back periodically while the role is idle.
	/// </summary>
	private void StandAnimator()
	{
		if ((Time.time - waitTime) < 3)
		{
			WaitAnimator();
		}
		else
		{
			animator.SetBool("wait", false);
			animator.SetInteger("walk", 0);
			animator.SetInteger("tui", 0);
			animator.SetInteger("attack", 0);
			animator.SetBool("stand", true);
		}

		if ((Time.time - delayTime) > delay)
		{
			waitTime = Time.time;
			delayTime = Time.time;
		}

		// Once the role stops after moving, the pushed box's trigger is disabled, so it stays
		// active only for the duration of a push.
		if (isBoxStop)
		{
			if (boxObj != null)
			{
				boxObj.GetComponent<BoxTrigger>().enabled = false;
				isBoxStop = false;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so delay is between 10 and 15.
	/// </summary>
	void TimeTask()
	{
		delay = Random.Range(10, 16);
	}

	/// <summary>
	/// gameTime records the start of the attack. OnGUI ends the attack state 0.5 seconds later, and
	/// FixedUpdate holds off the stand animation for 2 seconds.
	/// </summary>
	private void AttackAnimator()
	{
		animator.SetInteger("attack", 1);
		animator.SetInteger("tui", 0);
		animator.SetInteger("walk", 0);
		animator.SetBool("wait", false);
		animator.SetBool("stand", false);
		isAttack = true;
		gameTime = Time.time;
	}

	/// <summary>
	/// Nothing is drawn before the role is placed and the camera glide has ended. After that,
	/// exactly one of three views is drawn, in priority order: the isZengsong item list, the
	/// purchase dialog, or the HUD with movement and item controls.
	/// </summary>
	void OnGUI()
	{
		if ((Config.currentMode == GameMode.MainPlay) && isBegin && !isCameraInit)
		{
			// The dialog stops time on every pass. Only its close button sets the time scale back
			// to 1.
			if (isZengsong)
			{
				Time.timeScale = 0;
				GUI.DrawTexture(dialogPayMaskRect, dialogPayMask);
				GUI.DrawTexture(dialogPayBgRect, dialogPayBg2);
				GUI.DrawTexture(dialogPayBgRect, dialogzengsong);

				// Pairs each zengsongItems texture with that level's count. Levels outside 0–3
				// show the level-0 counts.
				switch (Config.currentLevel)
				{
					case 0:
						for (int i = 0; i < zengsong1Count.Length; i++)
						{
							GUI.DrawTexture(zengsongRects[i], zengsongItems[i]);
							GUI.Label(zengsongCountRects[i], "x" + zengsong1Count[i], zengsongStyle);
						}
						break;
					case 1:
						for (int i = 0; i < zengsong2Count.Length; i++)
						{
							GUI.DrawTexture(zengsongRects[i], zengsongItems[i]);
							GUI.Label(zengsongCountRects[i], "x" + zengsong2Count[i], zengsongStyle);
						}
						break;
					case 2:
						for (int i = 0; i < zengsong3Count.Length; i++)
						{
							GUI.DrawTexture(zengsongRects[i], zengsongItems[i]);
							GUI.Label(zengsongCountRects[i], "x" + zengsong3Count[i], zengsongStyle);
						}
						break;
					case 3:
						for (int i = 0; i < zengsong4Count.Length; i++)
						{
							GUI.DrawTexture(zengsongRects[i], zengsongItems[i]);
							GUI.Label(zengsongCountRects[i], "x" + zengsong4Count[i], zengsongStyle);
						}
						break;
					default:
						for (int i = 0; i < zengsong1Count.Length; i++)
						{
							GUI.DrawTexture(zengsongRects[i], zengsongItems[i]);
							GUI.Label(zengsongCountRects[i], "x" + zengsong1Count[i], zengsongStyle);
						}
						break;
				}

				GUI.DrawTexture(hintTextBgRect, hintTextBg);
				GUI.Label(hintTextRect, "赠送的符文仅限于在血色试炼关卡中使用，退出血色试炼关卡则作废！", hintTextStyle);

				if (GUI.Button(zengsongCloseRect, string.Empty, zengsongCloseStyle))
				{
					isZengsong = false;
					Time.timeScale = 1;
				}
			}
			else if (isDialogPay)
			{
				// The full-screen mask covers the HUD, which is not drawn in this view, and
				// catches clicks outside the dialog.
				GUI.DrawTexture(dialogPayMaskRect, dialogPayMask);

				if (!isIab)
				{
					GUI.DrawTexture(dialogPayBgRect, dialogPayBg2);
					GUI.DrawTexture(dialogPayBgRect, dialogPayBg);

					// Keeps the quantity between 1 and 99. For example, "007" trims to "7" and is
					// kept, "100" becomes "99", "0" becomes "1", and "abc" or "" becomes "5". The
					// add and reduce buttons can step out of range for one pass, and the next pass
					// clamps the result.
					if (Regex.IsMatch(payCount, "^[0-9]+$"))
					{
						if ((payCount.TrimStart('0').Length > 2))
						{
							payCount = "99";
						}
						else if ((int.Parse(payCount) < 1))
						{
							payCount = "1";
						}
					}
					else
					{
						payCount = "5";
					}
					// Each case draws the item's icon and sets payTotal to quantity × unit price.
					// For example, a quantity of 5 with a unit price of 200 gives 1000. An item
					// type not listed here leaves payTotal at its last value.
					switch (currentHitItem)
					{
						case ItemType.Arcane:
							GUI.DrawTexture(itemIconRect, itemArcaneIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.ArcaneGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.ArcaneGold).ToString(), itemPriceStyle);
							}
							break;
						case ItemType.ArcaneExplosion:
							GUI.DrawTexture(itemIconRect, itemArcaneExplosionIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.ArcaneExplosionGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.ArcaneExplosionGold).ToString(), itemPriceStyle);
							}
							break;
						case ItemType.Fire:
							GUI.DrawTexture(itemIconRect, itemFireIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.FireGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.FireGold).ToString(), itemPriceStyle);
							}
							break;
						case ItemType.Freeze:
							GUI.DrawTexture(itemIconRect, itemFreezeIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.FreezeGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.FreezeGold).ToString(), itemPriceStyle);
							}
							break;
						case ItemType.Potence:
							GUI.DrawTexture(itemIconRect, itemPotenceIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.potenceGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.potenceGold).ToString(), itemPriceStyle);
							}
							break;
						case ItemType.Transparent:
							GUI.DrawTexture(itemIconRect, itemTransparentIcon);
							if (payCount != null && !payCount.Equals(string.Empty))
							{
								payTotal = int.Parse(payCount) * Config.TransparentGold;
								GUI.Label(itemPriceRect, (int.Parse(payCount) * Config.TransparentGold).ToString(), itemPriceStyle);
							}
							break;
					}
					// The edited text is stored without checking. The validation at the top of the
					// next pass corrects it.
					payCount = GUI.TextField(itemCountRect, payCount, itemCountStyle);

					if (GUI.Button(dialogPayReduceBtnRect, dialogPayReduceBtn, GUIStyle.none))
					{
						payCount = (int.Parse(payCount) - 1).ToString();
					}

					if (GUI.Button(dialogPayAddBtnRect, dialogPayAddBtn, GUIStyle.none))
					{
						payCount = (int.Parse(payCount) + 1).ToString();
					}

					if (GUI.Button(dialogNoRect, string.Empty, dialogNoStyle))
					{
						isDialogPay = false;
						payCount = "5";
						Time.timeScale = 1;
					}

					// With enough gold, the item is bought and time resumes. Otherwise invPrice
					// picks a gold pack that covers the shortfall, and the view switches to quick
					// purchase while time stays stopped.
					if (GUI.Button(dialogYesRect, string.Empty, dialogYesStyle))
					{
						int gold = GameData.GetInt(GameKey.Gold.ToString());
						if (gold >= payTotal)
						{
							ComponentFactory.taskSystem.ReduceGold(payTotal);
							ComponentFactory.taskSystem.AddItem(currentHitItem, int.Parse(payCount));
							isDialogPay = false;
							Time.timeScale = 1;
							payCount = "5";
						}
						else
						{
							invPrice(payTotal, gold);
							isIab = true;
						}
					}
				}
				else
				{
					// Quick purchase view. Its No button returns to the item dialog. Its Yes
					// button maps the pack chosen by invPrice to one of six pay codes. A coins
					// value not in the list sends no request.
					if (!isBuy)
					{
						GUI.DrawTexture(dialogPayBgRect, dialogPayBg2);
						GUI.Label(buyTextRect, "金币购买", buyTextStyle);
						GUI.Label(dialogPayBgRect, "快速购买?\n" + desc, buyNumStyle);

						if (GUI.Button(dialogNoRect, string.Empty, dialogNoStyle))
						{
							isIab = false;
						}

						if (GUI.Button(dialogYesRect, string.Empty, dialogYesStyle))
						{
							if (coins.Equals("1000"))
							{
								// Passes "Main Camera" and the pay code to the Android activity.
								// GoldResult takes an amount as a string and completes the pending
								// purchase.
								buyForCMCC("Main Camera", "PAY_CODE_01");
							}
							else if (coins.Equals("2500"))
							{
								buyForCMCC("Main Camera", "PAY_CODE_02");
							}
							else if (coins.Equals("4000"))
							{
								buyForCMCC("Main Camera", "PAY_CODE_03");
							}
							else if (coins.Equals("6500"))
							{
								buyForCMCC("Main Camera", "PAY_CODE_04");
							}
							else if (coins.Equals("13000"))
							{
								buyForCMCC("Main Camera", "PAY_CODE_05");
							}
							else if (coins.Equals("30000"))
							{
								buyForCMCC("Main Camera", "PAY_CODE_06");
							}
						}
					}
				}
			}
			else
			{
				// Normal worlds show the level number, gold, up to three collected crystals and,
				// unless Config.is2DMapLock is set, the map toggle. World 5 shows gold only, plus
				// the boss panel further down.
				if (Config.currentWorld != 5)
				{
					GUI.Label(levelTextRect, "关卡：" + (Config.currentLevel + 1), levelFontStyle);
					GUI.DrawTexture(coinsBgRect, coinsBg);
					GUI.DrawTexture(coinRect, coinspic);
					GUI.Label(coinsBgRect, GameData.GetInt(GameKey.Gold.ToString(), 0).ToString(), goldNumStyle);
					GUI.DrawTexture(cystleARect, cystleA);
					GUI.DrawTexture(cystleBRect, cystleB);
					GUI.DrawTexture(cystleCRect, cystleC);
					// The empty slot backgrounds are drawn first, then crystal art covers the
					// first cystalCount slots. Any count other than 1–3 leaves all three empty.
					switch (Config.cystalCount)
					{
						case 1:
							GUI.DrawTexture(cystleARect, cystle1);
							break;
						case 2:
							GUI.DrawTexture(cystleARect, cystle1);
							GUI.DrawTexture(cystleBRect, cystle2);
							break;
						case 3:
							GUI.DrawTexture(cystleARect, cystle1);
							GUI.DrawTexture(cystleBRect, cystle2);
							GUI.DrawTexture(cystleCRect, cystle3);
							break;
					}
					if (!Config.is2DMapLock)
					{
						if (GUI.Button(cameraBtnRect, string.Empty, cameraStyle))
						{

							if (!Config.is2DMap)
							{
								Config.is2DMap = true;
							}
							else
							{
								Config.is2DMap = false;
							}
						}
					}
				}
				else
				{
					GUI.DrawTexture(coinsBgRect, coinsBg);
					GUI.DrawTexture(coinRect, coinspic);
					GUI.Label(coinsBgRect, GameData.GetInt(GameKey.Gold.ToString(), 0).ToString(), goldNumStyle);
				}
				// Returns to stand once the attack state has been playing for 0.5 seconds since
				// AttackAnimator. isAttack makes sure this happens once per attack.
				AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
				if ((info.IsName("Base Layer.attack")) && (Time.time - gameTime) > 0.5)
				{
					if (isAttack)
					{
						animator.SetInteger("attack", 0);
						animator.SetBool("stand", true);
						isAttack = false;
					}
				}

				// RepeatButton stays true while held, so the walk method runs on each pass of a
				// press. It only queues steps when the count is zero. A press is ignored while a
				// different direction flag is set.
				if (GUI.RepeatButton(frontRect, string.Empty, frontStyle) && !isBack && !isLeft && !isRight)
				{
					if (Time.time - walkTime > 0.5f)
					{
						ComponentFactory.soundManager.PlayWalk(0);
						walkTime = Time.time;
					}
					// isLight swaps each button with its opposite direction while the light trap
					// effect lasts.
					if (isLight)
					{
						backWalk();
					}
					else
					{
						frontWalk();
					}
				}

				if (GUI.RepeatButton(backRect, string.Empty, backStyle) && !isFront && !isLeft && !isRight)
				{
					if (Time.time - walkTime > 0.5f)
					{
						ComponentFactory.soundManager.PlayWalk(0);
						walkTime = Time.time;
					}
					if (isLight)
					{
						frontWalk();
					}
					else
					{
						backWalk();
					}
				}

				if (GUI.RepeatButton(leftRect, string.Empty, leftStyle) && !isFront && !isBack && !isRight)
				{
					if (Time.time - walkTime > 0.5f)
					{
						ComponentFactory.soundManager.PlayWalk(0);
						walkTime = Time.time;
					}
					if (isLight)
					{
						rightWalk();
					}
					else
					{
						leftWalk();
					}
				}

				if (GUI.RepeatButton(rightRect, string.Empty, rightStyle) && !isFront && !isBack && !isLeft)
				{
					if (Time.time - walkTime > 0.5f)
					{
						ComponentFactory.soundManager.PlayWalk(0);
						walkTime = Time.time;
					}
					if (isLight)
					{
						leftWalk();
					}
					else
					{
						rightWalk();
					}
				}

				if (GUI.Button(pauseBtnRect, string.Empty, pauseStyle))
				{
					Config.currentMode = GameMode.Pause;
					Time.timeScale = 0;
				}

				// index counts only items whose total is zero or more, so the slot an item uses
				// depends on the items before it in itemNames.
				int index = 0;
				for (int i = 0; i < itemNames.Length; i++)
				{
					// The saved stock plus the bonus count. Bonus uses are spent first, so the
					// saved stock goes down only once the bonus count reaches zero.
					int count = GameData.GetInt(itemNames[i]);
					if (itemNames[i].Equals(ItemType.Arcane.ToString()))
					{
						count += arcane_linshi;
					}
					else if (itemNames[i].Equals(ItemType.ArcaneExplosion.ToString()))
					{
						count += arcaneExplosion_linshi;
					}
					else if (itemNames[i].Equals(ItemType.Fire.ToString()))
					{
						count += fire_linshi;
					}
					else if (itemNames[i].Equals(ItemType.Freeze.ToString()))
					{
						count += freeze_linshi;
					}
					else if (itemNames[i].Equals(ItemType.Potence.ToString()))
					{
						count += potence_linshi;
					}
					else if (itemNames[i].Equals(ItemType.Transparent.ToString()))
					{
						count += transparent_linshi;
					}
					// A click inside the slot while that item's cooldown is ready either opens the
					// purchase dialog (when the count is zero) or applies the item, spends one
					// use, records the slot and starts the cooldown. All six branches follow this
					// pattern.
					if (count >= 0)
					{
						Vector2 mouse = Event.current.mousePosition;
						if (itemNames[i].Equals(ItemType.Potence.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit1)
							{
								ComponentFactory.soundManager.PlayOneShot(2);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.Potence;
									Time.timeScale = 0;
								}
								else
								{
									if (!Config.currentItemList.Contains(ItemType.Potence))
									{
										Config.currentItemList.Add(ItemType.Potence);
									}
									// Potence is a lasting buff added to currentItemList. This
									// emitter shows it until a Freeze, ArcaneExplosion, Arcane or
									// Fire use switches it off, and those uses leave Potence in
									// the list.
									GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = true;
									if (potence_linshi > 0)
									{
										potence_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.Potence, 1);
									}
									m1 = index;
									isHit1 = false;
								}
							}
							GUI.DrawTexture(kuangRects[index], potenceBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}
						else if (itemNames[i].Equals(ItemType.Transparent.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit2)
							{
								ComponentFactory.soundManager.PlayOneShot(6);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.Transparent;
									Time.timeScale = 0;
								}
								else
								{
									if (!Config.currentItemList.Contains(ItemType.Transparent))
									{
										Config.currentItemList.Add(ItemType.Transparent);
									}
									GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
									// Only the shaders are swapped. StopRoleTransparent and
									// RoleTransparentReset restore them from ori_material when the
									// effect ends.
									roleMesh.renderer.materials[0].shader = material_Transparents[0].shader;
									roleMesh.renderer.materials[1].shader = material_Transparents[1].shader;
									roleMesh.renderer.materials[2].shader = material_Transparents[2].shader;

									if (transparent_linshi > 0)
									{
										transparent_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.Transparent, 1);
									}
									m2 = index;
									isHit2 = false;
								}
							}
							GUI.DrawTexture(kuangRects[index], transparentBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}
						else if (itemNames[i].Equals(ItemType.Freeze.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit3)
							{
								ComponentFactory.soundManager.PlayOneShot(1);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.Freeze;
									Time.timeScale = 0;
								}
								else
								{
									AttackAnimator();
									GameObject go = Resource.GetGameObject("Items/IceItem", 101);
									Instantiate(go);
									if (Config.currentItemList.Contains(ItemType.Potence))
									{
										GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
									}
									if (freeze_linshi > 0)
									{
										freeze_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.Freeze, 1);
									}
									m3 = index;
									isHit3 = false;
								}
							}
							GUI.DrawTexture(kuangRects[index], freezeBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}
						else if (itemNames[i].Equals(ItemType.ArcaneExplosion.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit4)
							{
								ComponentFactory.soundManager.PlayOneShot(5);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.ArcaneExplosion;
									Time.timeScale = 0;
								}
								else
								{
									// Picks up to 3 distinct random monsters, or 4 with Potence,
									// and starts StartMobao on each. The monster's name decides
									// which AI component receives the call.
									indexList.Clear();
									AttackAnimator();
									GameObject[] monsters = GameObject.FindGameObjectsWithTag(ElementTag.Monster.ToString());
									int mobaoCount = 3;
									if (Config.currentItemList.Contains(ItemType.Potence))
									{
										mobaoCount = 4;
									}
									if (monsters.Length < mobaoCount)
									{
										mobaoCount = monsters.Length;
									}
									for (int j = 0; j < mobaoCount; j++)
									{
										int index_i = 0;
										// Picks a random index and, if it was already chosen,
										// draws again. The loop ends because mobaoCount was capped
										// at monsters.Length, so an unchosen index always remains.
										while (true)
										{
											index_i = Random.Range(0, monsters.Length);
											if (!indexList.Contains(index_i))
											{
												indexList.Add(index_i);
											}
											else
											{
												continue;
											}
											GameObject obj = monsters[index_i];
											if (obj.name.Contains("short"))
											{
												monsters[index_i].GetComponent<GuaiwuAI1>().StartMobao();
											}
											else if (obj.name.Contains("long"))
											{
												monsters[index_i].GetComponent<GuaiwuAI2>().StartMobao();
											}
											else
											{
												monsters[index_i].GetComponent<MonsterAI>().StartMobao();
											}
											break;
										}
									}
									// The boss is hit only when there were fewer monsters than the
									// cap. For example, without Potence the cap is 3; with 2
									// monsters present, mobaoCount becomes 2 and the boss is hit
									// as well. The boss tag decides which AI component receives
									// the call.
									if (bossObj != null)
									{
										if (Config.currentItemList.Contains(ItemType.Potence))
										{
											if (mobaoCount < 4)
											{
												if (bossObj.tag == ElementTag.Boss1.ToString())
												{
													bossObj.GetComponent<Boss1AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss2.ToString())
												{
													bossObj.GetComponent<Boss2AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss3.ToString())
												{
													bossObj.GetComponent<Boss3AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss4.ToString())
												{
													bossObj.GetComponent<Boss4AI>().StartMobao();
												}
											}
										}
										else
										{
											if (mobaoCount < 3)
											{
												if (bossObj.tag == ElementTag.Boss1.ToString())
												{
													bossObj.GetComponent<Boss1AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss2.ToString())
												{
													bossObj.GetComponent<Boss2AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss3.ToString())
												{
													bossObj.GetComponent<Boss3AI>().StartMobao();
												}
												else if (bossObj.tag == ElementTag.Boss4.ToString())
												{
													bossObj.GetComponent<Boss4AI>().StartMobao();
												}
											}
										}
									}
									if (Config.currentItemList.Contains(ItemType.Potence))
									{
										GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
									}
									if (arcaneExplosion_linshi > 0)
									{
										arcaneExplosion_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.ArcaneExplosion, 1);
									}
									m4 = index;
									isHit4 = false;
								}
							}
							GUI.DrawTexture(kuangRects[index], arcaneExplosionBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}
						else if (itemNames[i].Equals(ItemType.Arcane.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit5)
							{
								ComponentFactory.soundManager.PlayOneShot(3);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.Arcane;
									Time.timeScale = 0;
								}
								else
								{
									AttackAnimator();
									GameObject go = Resource.GetGameObject("Items/ArcaneItem", 102);
									Instantiate(go);
									if (Config.currentItemList.Contains(ItemType.Potence))
									{
										GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
									}
									if (arcane_linshi > 0)
									{
										arcane_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.Arcane, 1);
									}
									m5 = index;
									isHit5 = false;
								}

							}
							GUI.DrawTexture(kuangRects[index], arcaneBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}
						else if (itemNames[i].Equals(ItemType.Fire.ToString()))
						{
							if (Event.current.type == EventType.MouseDown && kuangRects[index].Contains(mouse) && isHit6)
							{
								ComponentFactory.soundManager.PlayOneShot(4);
								if (count == 0)
								{
									isDialogPay = true;
									currentHitItem = ItemType.Fire;
									Time.timeScale = 0;
								}
								else
								{
									AttackAnimator();
									GameObject go = Resource.GetGameObject("Items/FireItem", 100);
									Instantiate(go);
									if (Config.currentItemList.Contains(ItemType.Potence))
									{
										GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
									}
									if (fire_linshi > 0)
									{
										fire_linshi--;
									}
									else
									{
										ComponentFactory.taskSystem.ReduceItem(ItemType.Fire, 1);
									}
									m6 = index;
									isHit6 = false;

								}
							}
							GUI.DrawTexture(kuangRects[index], fireBtn);
							GUI.Label(kuangTextRects[index], count.ToString(), numStyle);
						}

						// Because this block is inside the slot loop, it runs once per drawn slot
						// on each pass. Resetting index1Time after each step stops it from
						// advancing more than once per itemTime.
						if (!isHit1)
						{
							// Spreads the cooldown across the loading frames. For example, a
							// 10-second duration with 20 frames advances one frame every 0.5
							// seconds. After the last frame the slot becomes ready again.
							// Time.time stops while timeScale is 0, so dialogs pause cooldowns.
							float itemTime = Config.durationPotenceTime / loadings.Length;
							if ((Time.time - index1Time) > itemTime)
							{
								index1++;
								if (index1 >= loadings.Length)
								{
									index1 = 0;
									isHit1 = true;
								}
								index1Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m1], loadings[index1]);
						}

						if (!isHit2)
						{
							float itemTime = Config.durationTransparentTIme / loadings.Length;
							if ((Time.time - index2Time) > itemTime)
							{
								index2++;
								if (index2 >= loadings.Length)
								{
									index2 = 0;
									isHit2 = true;
								}
								index2Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m2], loadings[index2]);
						}

						if (!isHit3)
						{
							float itemTime = Config.durationFreezeTime / loadings.Length;
							if ((Time.time - index3Time) > itemTime)
							{
								index3++;
								if (index3 >= loadings.Length)
								{
									index3 = 0;
									isHit3 = true;
								}
								index3Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m3], loadings[index3]);
						}

						if (!isHit4)
						{
							float itemTime = Config.durationArcaneExplosionTime / loadings.Length;
							if ((Time.time - index4Time) > itemTime)
							{
								index4++;
								if (index4 >= loadings.Length)
								{
									index4 = 0;
									isHit4 = true;
								}
								index4Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m4], loadings[index4]);
						}

						if (!isHit5)
						{
							float itemTime = Config.durationArcaneTime / loadings.Length;
							if ((Time.time - index5Time) > itemTime)
							{
								index5++;
								if (index5 >= loadings.Length)
								{
									index5 = 0;
									isHit5 = true;
								}
								index5Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m5], loadings[index5]);
						}

						if (!isHit6)
						{
							float itemTime = Config.durationFireTime / loadings.Length;
							if ((Time.time - index6Time) > itemTime)
							{
								index6++;
								if (index6 >= loadings.Length)
								{
									index6 = 0;
									isHit6 = true;
								}
								index6Time = Time.time;
							}
							GUI.DrawTexture(kuangRects[m6], loadings[index6]);
						}
						// Moves to the next slot only for items that were drawn, which matches how
						// kuangRects were assigned.
						index++;
					}
				}

				// Boss panel for world 5. Each level draws its own icon and name, and an HP bar
				// scaled by that boss's maximum HP (500, 800, 450 and 1000 for levels 0–3).
				if (Config.currentWorld == 5)
				{
					switch (Config.currentLevel)
					{
						case 0:
							GUI.DrawTexture(bossIconRect, boss1Icon);
							GUI.Label(bossNameTextRect, "艾格利特", bossNameStyle);
							GUI.DrawTexture(xuetiaoBg1Rect, xuetiaoBg1);
							if (bossObj.GetComponent<Boss1AI>() != null)
							{
								// The bar width is hp / max × bar width. For example, Boss1 with
								// 250 HP gives 250 / 500 = 0.5, so the bar is half the width.
								xuetiaoBg2Rect = new Rect(xuetiaoBg1Rect.x + 0.5f * GUIConfig.scaleX, xuetiaoBg1Rect.y, bossObj.GetComponent<Boss1AI>().GetBossHp() / 500f * xuetiaoBg1Rect.width, xuetiaoBg1Rect.height);
							}
							// The texture coordinates use the same fraction, so the bar texture is
							// cropped rather than stretched.
							GUI.DrawTextureWithTexCoords(xuetiaoBg2Rect, xuetiaoBg2, new Rect(0, 0, bossObj.GetComponent<Boss1AI>().GetBossHp() / 500f, 1));
							break;
						case 1:
							GUI.DrawTexture(bossIconRect, boss2Icon);
							GUI.Label(bossNameTextRect, "哈特斯", bossNameStyle);
							GUI.DrawTexture(xuetiaoBg1Rect, xuetiaoBg1);
							if (bossObj.GetComponent<Boss2AI>() != null)
							{
								xuetiaoBg2Rect = new Rect(xuetiaoBg1Rect.x + 0.5f * GUIConfig.scaleX, xuetiaoBg1Rect.y, bossObj.GetComponent<Boss2AI>().GetBossHp() / 800f * xuetiaoBg1Rect.width, xuetiaoBg1Rect.height);
							}
							GUI.DrawTextureWithTexCoords(xuetiaoBg2Rect, xuetiaoBg2, new Rect(0, 0, bossObj.GetComponent<Boss2AI>().GetBossHp() / 800f, 1));
							break;
						case 2:
							GUI.DrawTexture(bossIconRect, boss3Icon);
							GUI.Label(bossNameTextRect, "寒冰幽灵", bossNameStyle);
							GUI.DrawTexture(xuetiaoBg1Rect, xuetiaoBg1);
							if (bossObj.GetComponent<Boss3AI>() != null)
							{
								xuetiaoBg2Rect = new Rect(xuetiaoBg1Rect.x + 0.5f * GUIConfig.scaleX, xuetiaoBg1Rect.y, bossObj.GetComponent<Boss3AI>().GetBossHp() / 450f * xuetiaoBg1Rect.width, xuetiaoBg1Rect.height);
							}
							GUI.DrawTextureWithTexCoords(xuetiaoBg2Rect, xuetiaoBg2, new Rect(0, 0, bossObj.GetComponent<Boss3AI>().GetBossHp() / 450f, 1));
							break;
						case 3:
							GUI.DrawTexture(bossIconRect, boss4Icon);
							GUI.Label(bossNameTextRect, "熔岩巨魔", bossNameStyle);
							GUI.DrawTexture(xuetiaoBg1Rect, xuetiaoBg1);
							if (bossObj.GetComponent<Boss4AI>() != null)
							{
								xuetiaoBg2Rect = new Rect(xuetiaoBg1Rect.x + 0.5f * GUIConfig.scaleX, xuetiaoBg1Rect.y, bossObj.GetComponent<Boss4AI>().GetBossHp() / 1000f * xuetiaoBg1Rect.width, xuetiaoBg1Rect.height);
							}
							GUI.DrawTextureWithTexCoords(xuetiaoBg2Rect, xuetiaoBg2, new Rect(0, 0, bossObj.GetComponent<Boss4AI>().GetBossHp() / 1000f, 1));
							break;
					}
					// Shows the stored ShaguaiCount value inside shaguaiBg, offset by the style's
					// contentOffset.
					GUI.Label(shaguaiBgRect, GameData.GetInt(GameKey.ShaguaiCount.ToString(), 0).ToString(), shaguaiTextStyle);

					// Each status shows a popup for 1 second after Config.iconTime, then returns
					// to None. Kouxue shows Config.kouxueValue, and the other statuses show fixed
					// labels in their own colors.
					switch (Config.currentBossStatus)
					{
						case BossStatus.Kouxue:
							if ((Time.time - Config.iconTime) < 1)
							{
								iconKouxueStyle.normal.background = iconRed;
								iconKouxueStyle.normal.textColor = Color.red;
								GUI.Label(iconRedRect, Config.kouxueValue, iconKouxueStyle);
							}
							else
							{
								Config.currentBossStatus = BossStatus.None;
							}
							break;
						case BossStatus.Baoji:
							if ((Time.time - Config.iconTime) < 1)
							{
								iconKouxueStyle.normal.background = iconYellow;
								iconKouxueStyle.normal.textColor = Color.yellow;
								GUI.Label(iconRedRect, "暴击", iconKouxueStyle);
							}
							else
							{
								Config.currentBossStatus = BossStatus.None;
							}
							break;
						case BossStatus.Dikang:
							if ((Time.time - Config.iconTime) < 1)
							{
								iconKouxueStyle.normal.background = iconWhite;
								iconKouxueStyle.normal.textColor = Color.white;
								GUI.Label(iconRedRect, "抵抗", iconKouxueStyle);
							}
							else
							{
								Config.currentBossStatus = BossStatus.None;
							}
							break;
						case BossStatus.Mianyi:
							if ((Time.time - Config.iconTime) < 1)
							{
								iconKouxueStyle.normal.background = iconWhite;
								iconKouxueStyle.normal.textColor = Color.white;
								GUI.Label(iconRedRect, "免疫", iconKouxueStyle);
							}
							else
							{
								Config.currentBossStatus = BossStatus.None;
							}
							break;
						case BossStatus.Shanbi:
							if ((Time.time - Config.iconTime) < 1)
							{
								iconKouxueStyle.normal.background = iconWhite;
								iconKouxueStyle.normal.textColor = Color.white;
								GUI.Label(iconRedRect, "闪避", iconKouxueStyle);
							}
							else
							{
								Config.currentBossStatus = BossStatus.None;
							}
							break;
					}
				}
				// Drawn after the direction buttons, so it sits on top of them.
				GUI.DrawTexture(directionBgRect, directionBg);

				// Clears the block from the previous press, so ObjectJudge re-checks on the next
				// press. Traps keep isTrap set so that the block stays in place.
				if (!isTrap)
				{
					isStop = false;
				}
			}
		}
	}

	/// <summary>
	/// Shakes this camera object with amount (1, 1, 1) for 2 seconds using iTween.
	/// </summary>
	public void CameraShake()
	{
		iTween.ShakePosition(this.gameObject, new Vector3(1, 1, 1), 2);
	}

	/// <summary>
	/// ObjectJudge runs before anything else and may set isStop or isPush for this press. The role
	/// always turns to face the direction, even when blocked. Steps are queued only when this
	/// direction has none pending. backWalk, leftWalk and rightWalk follow the same pattern.
	/// </summary>
	private void frontWalk()
	{
		ObjectJudge(RoleDirection.Front);
		roleObj.transform.rotation = frontRotation;
		currentDirection = RoleDirection.Front;
		if (!isStop)
		{
			isFront = true;
			WalkAnimator();
			if (frontCount == 0)
			{
				frontCount = offset;
			}
		}
	}

	private void backWalk()
	{
		ObjectJudge(RoleDirection.Back);
		roleObj.transform.rotation = backRotation;
		currentDirection = RoleDirection.Back;
		if (!isStop)
		{
			isBack = true;
			WalkAnimator();
			if (backCount == 0)
			{
				backCount = offset;
			}
		}
	}

	private void leftWalk()
	{
		ObjectJudge(RoleDirection.Left);
		roleObj.transform.rotation = leftRotation;
		currentDirection = RoleDirection.Left;
		if (!isStop)
		{
			isLeft = true;
			WalkAnimator();
			if (leftCount == 0)
			{
				leftCount = offset;
			}
		}
	}

	private void rightWalk()
	{
		ObjectJudge(RoleDirection.Right);
		roleObj.transform.rotation = rightRotation;
		currentDirection = RoleDirection.Right;
		if (!isStop)
		{
			isRight = true;
			WalkAnimator();
			if (rightCount == 0)
			{
				rightCount = offset;
			}
		}
	}

	public void Push()
	{
		animator.SetInteger("tui", 1);
		animator.SetInteger("walk", 0);
		animator.SetInteger("attack", 0);
		animator.SetBool("stand", false);
		animator.SetBool("wait", false);
	}

	public RoleDirection GetRoleDirection()
	{
		return currentDirection;
	}

	public Quaternion GetRoleRotation()
	{
		return roleObj.transform.rotation;
	}

	/// <summary>
	/// Looks at the cell one move ahead and the cell two moves ahead (10 and 20 units), then
	/// decides whether to block, push, pass through or remember a return point. It is skipped
	/// entirely while isFire is set.
	/// </summary>
	void ObjectJudge(RoleDirection direction)
	{
		if (!isFire)
		{
			switch (direction)
			{
				case RoleDirection.Front:
					// The key is the rounded x followed by the rounded z, with no separator. For
					// example, a role at (30.2, y, 49.8) moving front looks up "3060" and "3070".
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(roleObj.transform.position.x).ToString() + (Mathf.RoundToInt(roleObj.transform.position.z) + 10));
					targetObj2 = LocalCache.GetPostionObject(Mathf.RoundToInt(roleObj.transform.position.x).ToString() + (Mathf.RoundToInt(roleObj.transform.position.z) + 20));
					break;
				case RoleDirection.Back:
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(roleObj.transform.position.x).ToString() + (Mathf.RoundToInt(roleObj.transform.position.z) - 10));
					targetObj2 = LocalCache.GetPostionObject(Mathf.RoundToInt(roleObj.transform.position.x).ToString() + (Mathf.RoundToInt(roleObj.transform.position.z) - 20));
					break;
				case RoleDirection.Left:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(roleObj.transform.position.x) - 10).ToString() + Mathf.RoundToInt(roleObj.transform.position.z).ToString());
					targetObj2 = LocalCache.GetPostionObject((Mathf.RoundToInt(roleObj.transform.position.x) - 20).ToString() + Mathf.RoundToInt(roleObj.transform.position.z).ToString());
					break;
				case RoleDirection.Right:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(roleObj.transform.position.x) + 10).ToString() + Mathf.RoundToInt(roleObj.transform.position.z).ToString());
					targetObj2 = LocalCache.GetPostionObject((Mathf.RoundToInt(roleObj.transform.position.x) + 20).ToString() + Mathf.RoundToInt(roleObj.transform.position.z).ToString());
					break;
			}
			// An empty cell changes nothing, so the move goes ahead with the flags from earlier
			// checks.
			if (targetObj != null)
			{
				firstObj = targetObj;
				// A box can be pushed only when the cell beyond it is empty. With Transparent
				// active the role walks through instead, and that is allowed only if the far cell
				// is empty or holds a cystal.
				if (targetObj.tag == ElementTag.Box.ToString())
				{
					if (targetObj2 == null)
					{
						if (Config.currentItemList.Contains(ItemType.Transparent))
						{
							RoleTransparent();
						}
						else
						{
							boxObj = targetObj;
							isPush = true;
							targetObj.GetComponent<BoxTrigger>().enabled = true;

						}
					}
					else
					{
						if (Config.currentItemList.Contains(ItemType.Transparent))
						{
							if (targetObj2.tag == ElementTag.cystal.ToString())
							{
								RoleTransparent();
							}
							else
							{
								isStop = true;
							}
						}
						else
						{
							isStop = true;
						}
					}

				}
				else if (targetObj.tag == ElementTag.Stone.ToString())
				{
					// With Transparent active the role passes through a stone under the same
					// far-cell rule as for boxes. Otherwise it can be pushed only with Potence and
					// an empty far cell.
					if (Config.currentItemList.Contains(ItemType.Transparent))
					{
						RoleTransparent();
					}
					else if (Config.currentItemList.Contains(ItemType.Potence))
					{
						if (targetObj2 == null)
						{
							boxObj = targetObj;
							isPush = true;
							targetObj.GetComponent<BoxTrigger>().enabled = true;
						}
						else
						{
							isStop = true;
						}
					}
					else
					{
						isStop = true;
					}
				}
				else if (targetObj.tag == ElementTag.Side.ToString())
				{
					// Side, Tree and Water cells block every move.
					isStop = true;
				}
				else if (targetObj.tag == ElementTag.Tree.ToString())
				{
					isStop = true;
				}
				else if (targetObj.tag == ElementTag.Water.ToString())
				{
					isStop = true;
				}
				else if (targetObj.tag == ElementTag.FireTrap.ToString())
				{
					// For each trap tag, the current rounded position is saved so that the trap
					// trigger methods can move the role back to it.
					prevVector = new Vector3(Mathf.RoundToInt(roleObj.transform.position.x), roleObj.transform.position.y, Mathf.RoundToInt(roleObj.transform.position.z));
				}
				else if (targetObj.tag == ElementTag.DarkTrap.ToString())
				{
					prevVector = new Vector3(Mathf.RoundToInt(roleObj.transform.position.x), roleObj.transform.position.y, Mathf.RoundToInt(roleObj.transform.position.z));
				}
				else if (targetObj.tag == ElementTag.IceTrap.ToString())
				{
					prevVector = new Vector3(Mathf.RoundToInt(roleObj.transform.position.x), roleObj.transform.position.y, Mathf.RoundToInt(roleObj.transform.position.z));
				}
				else if (targetObj.tag == ElementTag.LightTrap.ToString())
				{
					prevVector = new Vector3(Mathf.RoundToInt(roleObj.transform.position.x), roleObj.transform.position.y, Mathf.RoundToInt(roleObj.transform.position.z));
				}
			}
		}
	}

	/// <summary>
	/// Turns the role's collider into a trigger so that physics lets it pass. A non-cystal object
	/// in the far cell still blocks, so the role cannot end up inside something.
	/// </summary>
	void RoleTransparent()
	{
		if (Config.currentItemList.Contains(ItemType.Transparent))
		{
			if (targetObj2 == null)
			{
				isStop = false;
				roleObj.GetComponent<BoxCollider>().isTrigger = true;
			}
			else
			{
				if (targetObj2.tag == ElementTag.cystal.ToString())
				{
					isStop = false;
					roleObj.GetComponent<BoxCollider>().isTrigger = true;
				}
				else
				{
					isStop = true;
				}
			}
		}
	}

	/// <summary>
	/// Ends Transparent: removes it from the item list, restores collision and restores the
	/// original shaders. RoleTransparentReset does the same and also clears transparentCount and
	/// firstObj.
	/// </summary>
	public void StopRoleTransparent()
	{
		if (Config.currentItemList.Contains(ItemType.Transparent))
		{
			roleObj.GetComponent<BoxCollider>().isTrigger = false;
			Config.currentItemList.Remove(ItemType.Transparent);
			GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
			roleMesh.renderer.materials[0].shader = ori_material[0].shader;
			roleMesh.renderer.materials[1].shader = ori_material[1].shader;
			roleMesh.renderer.materials[2].shader = ori_material[2].shader;
		}
	}

	void RoleTransparentReset()
	{
		if (Config.currentItemList.Contains(ItemType.Transparent))
		{
			roleObj.GetComponent<BoxCollider>().isTrigger = false;
			Config.currentItemList.Remove(ItemType.Transparent);
			transparentCount = 0;
			firstObj = null;
			GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
			roleMesh.renderer.materials[0].shader = ori_material[0].shader;
			roleMesh.renderer.materials[1].shader = ori_material[1].shader;
			roleMesh.renderer.materials[2].shader = ori_material[2].shader;
		}
	}

	public GameObject GetRoleObj()
	{
		return roleObj;
	}

	public Vector3 GetCameraPosition()
	{
		return transform.position;
	}

	/// <summary>
	/// Cancels the current move and returns the role to the point ObjectJudge saved before entering
	/// the trap. Any Transparent effect ends first. isTrap holds isStop for 0.5 seconds until trap
	/// runs.
	/// </summary>
	public void TrapTrigger()
	{
		RoleTransparentReset();
		isTrap = true;
		isStop = true;
		frontCount = 0;
		backCount = 0;
		leftCount = 0;
		rightCount = 0;
		StandAnimator();
		roleObj.transform.position = prevVector;
		Invoke("trap", 0.5f);
	}

	/// <summary>
	/// Uses TrapTrigger's knock-back, then swaps controls to their opposites through isLight. The
	/// length is Config.lightTrapTime × the kangxingBili value, which defaults to 1.
	/// </summary>
	public void LightTrapTrigger()
	{
		TrapTrigger();
		GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
		Material[] mas = roleMesh.renderer.materials;
		mas[1].mainTexture = lightRoles[0];
		mas[2].mainTexture = lightRoles[1];
		isLight = true;
		Invoke("LightTrapReset", Config.lightTrapTime * GameData.GetFloat(GameKey.kangxingBili.ToString(), 1));
	}

	private void LightTrapReset()
	{
		isLight = false;
		GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
		Material[] mas = roleMesh.renderer.materials;
		mas[1].mainTexture = lightRoles[3];
		mas[2].mainTexture = lightRoles[4];
	}

	/// <summary>
	/// Works like TrapTrigger, but isFire also disables ObjectJudge and the Yun renderer is shown.
	/// Both last until trap runs after Config.fireTrapTime × the kangxingBili value.
	/// </summary>
	public void FireTrapTrigger()
	{
		RoleTransparentReset();
		isTrap = true;
		isStop = true;
		isFire = true;
		frontCount = 0;
		backCount = 0;
		leftCount = 0;
		rightCount = 0;
		StandAnimator();
		roleObj.transform.position = prevVector;
		GameObject.FindGameObjectWithTag(ElementTag.Yun.ToString()).renderer.enabled = true;
		Invoke("trap", Config.fireTrapTime * GameData.GetFloat(GameKey.kangxingBili.ToString(), 1));
	}

	/// <summary>
	/// Applies the same lock and Yun display as FireTrapTrigger, with the same length. It does not
	/// move the role back and does not end Transparent.
	/// </summary>
	public void BossYun()
	{
		isTrap = true;
		isStop = true;
		isFire = true;
		frontCount = 0;
		backCount = 0;
		leftCount = 0;
		rightCount = 0;
		StandAnimator();
		GameObject.FindGameObjectWithTag(ElementTag.Yun.ToString()).renderer.enabled = true;
		Invoke("trap", Config.fireTrapTime * GameData.GetFloat(GameKey.kangxingBili.ToString(), 1));
	}

	/// <summary>
	/// After the knock-back, the role is slowed to half speed with doubled offset, so a move still
	/// covers 10 units. isIce is set only once the scaled IceTrapTime has passed, and FixedUpdate
	/// restores speed at the next idle tick.
	/// </summary>
	public void IceTrapTrigger()
	{
		TrapTrigger();

		walkSpeed = 0.2f;
		offset = 50;
		GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
		Material[] roleMagterials = roleMesh.renderer.materials;
		roleMagterials[0].mainTexture = lightRoles[5];
		roleMagterials[1].mainTexture = lightRoles[6];
		roleMagterials[2].mainTexture = lightRoles[7];
		Invoke("IceTrapJudge", Config.IceTrapTime * GameData.GetFloat(GameKey.kangxingBili.ToString(), 1));
	}

	void IceTrapJudge()
	{
		isIce = true;
	}

	/// <summary>
	/// Only sets a flag. FixedUpdate applies the stun once the role is idle on world 5 level 1.
	/// </summary>
	public void Boss2Yun()
	{
		isYun = true;
	}

	private void IceTrapReset()
	{
		walkSpeed = 0.4f;
		offset = 25;
		GameObject roleMesh = GameObject.FindGameObjectWithTag(ElementTag.Person_sub.ToString());
		Material[] roleMagterials = roleMesh.renderer.materials;
		roleMagterials[0].mainTexture = lightRoles[2];
		roleMagterials[1].mainTexture = lightRoles[3];
		roleMagterials[2].mainTexture = lightRoles[4];
		isIce = false;
	}

	/// <summary>
	/// Ends trap and stun states scheduled by Invoke. It hides the Yun renderer and clears isTrap
	/// and isFire, after which OnGUI clears isStop on its next pass.
	/// </summary>
	void trap()
	{
		GameObject.FindGameObjectWithTag(ElementTag.Yun.ToString()).renderer.enabled = false;
		isTrap = false;
		isFire = false;
	}

	/// <summary>
	/// Each tick moves rotation and position 2.5 × deltaTime of the remaining distance toward the
	/// target. For example, at a 0.02-second step that is 5 % per tick. Within 0.2 units it snaps
	/// to the target and turns following on, which also ends the OnGUI gate.
	/// </summary>
	void CameraTransform()
	{
		if (isCameraInit)
		{
			if (Vector3.Distance(toPosition, transform.position) > 0.2f)
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, 2.5f * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, toPosition, 2.5f * Time.deltaTime);
			}
			else
			{
				transform.position = toPosition;
				isCameraInit = false;
				Config.isFollow = true;
			}
		}
	}

	/// <summary>
	/// Random.Range(1, 8) returns 1–7, and values up to 4 spawn a chest, so the chance is 4 in 7.
	/// </summary>
	public void RandomBaoxiang(Vector3 position, Quaternion rotation)
	{
		int rate = Random.Range(1, 8);
		if (rate <= 4)
		{
			Instantiate(Resources.Load("GameResource/Item/baoxiang"), position, rotation);
		}
	}

	/// <summary>
	/// Makes every item ready again and resets each loading animation to its first frame.
	/// </summary>
	public void ItemCDRest()
	{
		index1 = 0;
		isHit1 = true;

		index2 = 0;
		isHit2 = true;

		index3 = 0;
		isHit3 = true;

		index4 = 0;
		isHit4 = true;

		index5 = 0;
		isHit5 = true;

		index6 = 0;
		isHit6 = true;
	}

	/// <summary>
	/// Restores normal movement: 25 steps of 0.4, which is one 10-unit cell per move.
	/// </summary>
	public void Reset()
	{
		walkSpeed = 0.4f;
		offset = 25;
	}

	/// <summary>
	/// Picks the gold pack for the shortfall and stores its size, price and the dialog text. The
	/// ranges are under 1000 → 1000, 1000–2499 → 2500, 2500–3999 → 4000, 4000–5999 → 6500,
	/// 6000–12999 → 13000, and 13000 or more → 30000. For example, needing 3000 with 500 gold is a
	/// 2500 shortfall, which picks 4000.
	/// </summary>
	void invPrice(int total, int current)
	{
		int dif = total - current;
		if (dif < 1000)
		{
			coins = "1000";
			price = "2";
			desc = "1000 金币 = 2元";
		}
		else if (dif >= 1000 && dif < 2500)
		{
			coins = "2500";
			price = "4";
			desc = "2500 金币 = 4元";
		}
		else if (dif >= 2500 && dif < 4000)
		{
			coins = "4000";
			price = "6";
			desc = "4000 金币 = 6元";
		}
		else if (dif >= 4000 && dif < 6000)
		{
			coins = "6500";
			price = "8";
			desc = "6500 金币 = 8元";
		}
		else if (dif >= 6000 && dif < 13000)
		{
			coins = "13000";
			price = "15";
			desc = "13000 金币 = 15元";
		}
		else if (dif >= 13000)
		{
			coins = "30000";
			price = "30";
			desc = "30000 金币 = 30元";
		}
	}

	/// <summary>
	/// Calls the current Android activity's BuyCoins method with the return target, the price,
	/// values from Config.GetUrl and Config.GetKey, and the amount. buyForAlipay calls its own
	/// activity method with only the price and amount.
	/// </summary>
	void buyForMO9(string price, string num)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo1 = jo.GetStatic<AndroidJavaObject>("currentActivity"); //调用Activity
		jo1.Call("BuyCoins", "Main Camera", price, Config.GetUrl(), Config.GetKey(), num); //buyForMo9的功能函数		
	}

	void buyForAlipay(string price, string num)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo1 = jo.GetStatic<AndroidJavaObject>("currentActivity"); //调用Activity
		jo1.Call("buyCoinsForAlipay", "Main Camera", price, num);
	}

	/// <summary>
	/// Calls the current Android activity with a return target name and one of the six pay codes
	/// chosen in OnGUI.
	/// </summary>
	void buyForCMCC(string returnValue, string payCode)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo1 = jo.GetStatic<AndroidJavaObject>("currentActivity"); //调用Activity
		jo1.Call("buyCoinsByCMCC", returnValue, payCode);
	}

	/// <summary>
	/// Pauses play when the application reports a pause, as the pause key and pause button do.
	/// Other modes are left alone.
	/// </summary>
	void OnApplicationPause()
	{
		if (Config.currentMode == GameMode.MainPlay)
		{
			Time.timeScale = 0;
			Config.currentMode = GameMode.Pause;
		}
	}

	/// <summary>
	/// Adds the amount in message to the saved gold. If the new balance covers payTotal, the
	/// pending purchase completes with the current payCount and both purchase views close. A
	/// message that is not an integer makes int.Parse fail before anything is saved.
	/// </summary>
	public void GoldResult(string message)
	{
		int currentGold = GameData.GetInt(GameKey.Gold.ToString(), 0);
		currentGold += int.Parse(message);
		GameData.SetInt(GameKey.Gold.ToString(), currentGold);
		int gold = GameData.GetInt(GameKey.Gold.ToString());
		if (gold >= payTotal)
		{
			isIab = false;
			ComponentFactory.taskSystem.ReduceGold(payTotal);
			ComponentFactory.taskSystem.AddItem(currentHitItem, int.Parse(payCount));
			isDialogPay = false;
		}
		// Flush runs whether or not the purchase completed, so the added gold is saved either way.
		GameData.Flush();
	}
}
