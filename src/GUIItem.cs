/*
 * Runs a seven-item store screen, drawn with Unity's immediate-mode GUI, whenever
 * Config.currentMode is GameMode.Item. On each entry OnGUI resets the selection and calls
 * LoadItemResource. That method loads the textures once, recomputes every rectangle from the
 * screen size and GUIConfig scale factors, and rebuilds the per-item arrays, which share one
 * index. A horizontal drag in the upper half of the screen starts a ten-step slide. The slide
 * moves the carousel by one slot and changes bigIndex, the item whose title, description, price
 * and owned count are shown. The buy button charges gold through ComponentFactory.taskSystem and
 * then either grants the item or opens a top-up dialog; the back button returns to the mode saved
 * in Config.prevMode.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour {

	Texture2D store_bg;
	Texture2D detail_bg;
	Texture2D item1;
	Texture2D item2;
	Texture2D item3;
	Texture2D item4;
	Texture2D item5;
	Texture2D item6;
    Texture2D itemBig1;
    Texture2D itemBig2;
    Texture2D itemBig3;
    Texture2D itemBig4;
    Texture2D itemBig5;
    Texture2D itemBig6;
    Texture2D buyBtn;
    Texture2D buyPressBtn;
    Texture2D numBackgroud;
    Texture2D itemPrice;
    Texture2D backBtn;
    Texture2D backPressBtn;
    Texture2D chongzhiBtn;
    Texture2D chongzhiPressBtn;
    Texture2D goldBg;
    Texture2D goldIcon;
    Texture2D dialog;
    Texture2D maskBg;
    Texture2D yaoshi;
    Texture2D yaoshiPress;
    Texture2D closeBtn;
    Texture2D closePressBtn;
	
	Rect bgRect;
	Rect detail_bgRect;
	Rect item1Rect;
	Rect item2Rect;
	Rect item3Rect;
	Rect item4Rect;
	Rect item5Rect;
	Rect item6Rect;
    Rect itemBig1Rect;
    Rect itemBig2Rect;
    Rect itemBig3Rect;
    Rect itemBig4Rect;
    Rect itemBig5Rect;
    Rect itemBig6Rect;
    Rect item7Rect;
    Rect itemBig7Rect;
    Rect itemTitleRect;
    Rect itemDetailRect;
    Rect buyBtnRect;
    Rect numTextRect;
    Rect itemPriceRect;
    Rect backBtnRect;
    Rect chongzhiBtnRect;
    Rect goldBgRect;
    Rect goldIconRect;
    Rect goldNumRect;
    Rect dialogRect;
    Rect dialogChongZhiRect;
    Rect chongzhiTextRect;
    Rect closeBtnRect;
    /// <summary>
    /// itemRects holds the current screen positions of the seven slots and is shifted in place
    /// during a slide. LoadItemResource rebuilds both arrays on each entry, so positions start from
    /// the initial layout again.
    /// </summary>
    Rect[] itemRects;
    Rect[] oriItemRects;
   
    /// <summary>
    /// Index 0 holds the key textures (yaoshi) and indices 1 to 6 the j1 to j6 textures. Every
    /// index therefore lines up with itemTitles, itemDetails, goldItems and the switch cases in
    /// OnGUI.
    /// </summary>
    Texture2D[] items;
    Texture2D[] itemBigs;
   
    /// <summary>
    /// OnGUI sets this back to true whenever another mode is active, so the next entry to the item
    /// screen resets the selection and rebuilds the layout.
    /// </summary>
    bool isFirst = true;
    bool isFirstDown = true;
    bool isMove = false;
    /// <summary>
    /// 是否充值
    /// </summary>
    bool ischongzhi = false;
    /// <summary>
    /// 大item索引
    /// </summary>
    int bigIndex = 0;
    /// <summary>
    /// 移动偏移次数
    /// </summary>
    int offsetCount = 10;
    /// <summary>
    /// Counts slide steps starting from 1. A slide ends once the count passes offsetCount, which
    /// gives exactly offsetCount shifts.
    /// </summary>
    int currentCount = 1;
    Vector2 first = Vector2.zero;
    Vector2 second = Vector2.zero;
    Vector2 beginPosition;
    Vector2 endPosition;
    Vector2 touchDeltaPosition;
    /// <summary>
    /// Horizontal drag distance in pixels from the press point. A negative value (leftward drag)
    /// advances bigIndex and a positive value goes back.
    /// </summary>
    float delta;
    float gameTime=0f;
    /// <summary>
    /// Per-step shift in pixels: the slot spacing divided by offsetCount, so 200-pixel spacing
    /// gives 20 pixels per step.
    /// </summary>
    float offset;
    /// <summary>
    /// item 魔法钥匙、奥术符文、力量符文、透明符文、冰冻符文、火焰符文、落星符文,
    /// </summary>
    string[] itemTitles;
    string[] itemDetails;
    /// <summary>
    /// Prices are kept as text so the price label can show them directly; the buy handler turns
    /// them into numbers with int.Parse.
    /// </summary>
    string[] goldItems;
    GUIStyle itemTitleStyle;
    GUIStyle itemDetailStyle;
    GUIStyle buyBtnStyle;
    GUIStyle numTextStyle;
    GUIStyle priceTextStyle;
    GUIStyle backBtnStyle;
    GUIStyle chongzhiStyle;
    GUIStyle goldNumStyle;
    GUIStyle chongzhiTextStyle;
    GUIStyle closeBtnStyle;
    // Use this for initialization
	void Start () {
        // Runs once, before this component's first OnGUI call.
        GUIConfig.GetGUIConfig();
	}
    /// <summary>
    /// Called once on each entry to the screen: the selection returns to the first item (the key),
    /// any open top-up dialog is dismissed and an unfinished slide is dropped.
    /// </summary>
    void Reset() {
        ischongzhi = false;
        bigIndex = 0;
        isMove = false;
        currentCount = 1;
        delta = 0;
    }

	void OnGUI () {
        if (Config.currentMode == GameMode.Item)
        {
            if (isFirst)
            {
                // Reset and LoadItemResource run together, so bigIndex returns to 0 while the slot
                // rectangles return to their starting positions, and the highlighted slot stays
                // centred.
                Reset();
                LoadItemResource();
                isFirst = false;
            }
            // Only pointer events in the upper half of the screen and below the bottom edge of the
            // top-up button count as swipes. Presses on the top buttons and on the lower detail
            // panel are not read as drags.
            if (Event.current.mousePosition.y < Screen.height / 2)
            {
                if (Event.current.mousePosition.y > chongzhiBtnRect.y + chongzhiBtnRect.height)
                {
                    if (Event.current.type == EventType.mouseDown)
                    {
                        first = Event.current.mousePosition;
                        // A running slide still reads delta for its direction.
                        if (!isMove)
                        {
                            delta = 0;
                        }
                    }
                    if (Event.current.type == EventType.mouseDrag)
                    {
                        second = Event.current.mousePosition;
                        // delta is recomputed from the press point on each drag event, so it holds
                        // the total distance rather than a running sum of small moves.
                        delta = second.x - first.x;
                    }
                    if (Event.current.type == EventType.mouseUp)
                    {
                        first = Vector2.zero;
                        second = Vector2.zero;
                        // The spacing between the first two slots is taken from item1Rect and
                        // item2Rect. The slide shifts only the copies in itemRects, so this
                        // spacing never changes.
                        offset = (item2Rect.x - item1Rect.x) / offsetCount;
                        // The threshold is one fifth of the screen width. On a 1280-pixel-wide
                        // screen a drag must exceed 256 pixels either way; a shorter drag leaves
                        // isMove false and nothing moves.
                        if (Mathf.Abs(delta) > Screen.width / 5)
                        {
                            isMove = true;
                        }
                    }
                }
            }

            if (isMove)
            {
                // A leftward slide stops at the last index, 6, and a rightward slide stops at 0.
                // In either case the slide is cancelled and this OnGUI call returns before
                // drawing.
                if (delta < 0)
                {
                    if (bigIndex >= 6)
                    {
                        isMove = false;
                        return;
                    }
                }
                else if (delta > 0)
                {
                    if (bigIndex <= 0)
                    {
                        isMove = false;
                        return;
                    }
                }
                // Each OnGUI call shifts every slot one step. Unity calls OnGUI for every GUI
                // event, so the slide speed follows the number of events, not a fixed time.
                for (int i = 0; i < itemRects.Length; i++)
                {
                    
                    if (delta < 0)
                    {
                        itemRects[i].Set(itemRects[i].x - offset, itemRects[i].y, itemRects[i].width, itemRects[i].height);
                    }
                    else
                    {
                        itemRects[i].Set(itemRects[i].x + offset, itemRects[i].y, itemRects[i].width, itemRects[i].height);
                    }
                }
                // Trace: the count starts at 1, and the tenth shift raises it to 11, which exceeds
                // 10. At that point the carousel has moved exactly one spacing, and bigIndex
                // changes by one to match.
                currentCount++;
                if (currentCount > offsetCount)
                {
                    currentCount = 1;
                    isMove = false;
                    if (delta < 0)
                    {
                        bigIndex++;
                    }
                    else
                    {
                        bigIndex--;
                    }
                    // Clearing delta here lets the next press start from zero. During a slide, a
                    // press leaves delta alone so the direction is kept.
                    delta = 0;
                }
            }
            GUI.DrawTexture(bgRect,store_bg);
            GUI.DrawTexture(detail_bgRect, detail_bg);
            // The slot at bigIndex is drawn with its pressed-look texture and all the others with
            // the plain one.
            for (int i = 0; i < itemRects.Length; i++)
            {
                if (i == bigIndex)
                {
                    GUI.DrawTexture(itemRects[i], itemBigs[i]);
                }
                else
                {
                    GUI.DrawTexture(itemRects[i], items[i]);
                }
            }
            GUI.Label(itemTitleRect, itemTitles[bigIndex], itemTitleStyle);
            GUI.Label(itemDetailRect, itemDetails[bigIndex], itemDetailStyle);
            if (GUI.Button(buyBtnRect, string.Empty, buyBtnStyle))
            {
                // The buttons under the top-up dialog are still drawn and still take clicks, so
                // each of their handlers checks ischongzhi first.
                if (!ischongzhi)
                {
                    // A true result from ReduceGold is stored in ischongzhi; it opens the top-up
                    // dialog and grants nothing. Only a false result reaches the switch, which
                    // grants one of the selected item. Index 0 adds the key as a collection entry,
                    // and indices 1 to 6 add an ItemType.
                    ischongzhi = ComponentFactory.taskSystem.ReduceGold(int.Parse(goldItems[bigIndex]));
                    if (!ischongzhi)
                    {
                        switch (bigIndex)
                        {
                            case 0:
                                ComponentFactory.taskSystem.AddCollection(GameKey.KeyFull.ToString(), 1);
                                break;
                            case 1:
                                ComponentFactory.taskSystem.AddItem(ItemType.Arcane, 1);
                                break;
                            case 2:
                                ComponentFactory.taskSystem.AddItem(ItemType.Potence, 1);
                                break;
                            case 3:
                                ComponentFactory.taskSystem.AddItem(ItemType.Transparent, 1);
                                break;
                            case 4:
                                ComponentFactory.taskSystem.AddItem(ItemType.Freeze, 1);
                                break;
                            case 5:
                                ComponentFactory.taskSystem.AddItem(ItemType.Fire, 1);
                                break;
                            case 6:
                                ComponentFactory.taskSystem.AddItem(ItemType.ArcaneExplosion, 1);
                                break;
                        }
                    }
                }
            }
            // Reads the saved count under the same enum names used when granting, with the cases
            // in the same order; the count is 0 when nothing is saved.
            int itemcount = 0;
            switch (bigIndex)
            {
                case 0:
                    itemcount = GameData.GetInt(GameKey.KeyFull.ToString(), 0);
                    break;
                case 1:
                    itemcount = GameData.GetInt(ItemType.Arcane.ToString(), 0);
                    break;
                case 2:
                    itemcount = GameData.GetInt(ItemType.Potence.ToString(), 0);
                    break;
                case 3:
                    itemcount = GameData.GetInt(ItemType.Transparent.ToString(), 0);
                    break;
                case 4:
                    itemcount = GameData.GetInt(ItemType.Freeze.ToString(), 0);
                    break;
                case 5:
                    itemcount = GameData.GetInt(ItemType.Fire.ToString(), 0);
                    break;
                case 6:
                    itemcount = GameData.GetInt(ItemType.ArcaneExplosion.ToString(), 0);
                    break;
            }
            GUI.Label(itemPriceRect, goldItems[bigIndex], priceTextStyle);
            GUI.Label(numTextRect,"当前拥有的数量："+itemcount, numTextStyle);
            // Returns to whichever of Pause, Pass, GameOver or BloodGamePass is recorded in
            // Config.prevMode and clears it. Any other value goes to HomePage and leaves prevMode
            // unchanged.
            if (GUI.Button(backBtnRect, string.Empty, backBtnStyle))
            {
                if (!ischongzhi)
                {
                    if (Config.prevMode == GameMode.Pause)
                    {
                        Config.currentMode = GameMode.Pause;
                        Config.prevMode = GameMode.None;
                    }
                    else if (Config.prevMode == GameMode.Pass)
                    {
                        Config.currentMode = GameMode.Pass;
                        Config.prevMode = GameMode.None;
                    }
                    else if (Config.prevMode == GameMode.GameOver)
                    {
                        Config.currentMode = GameMode.GameOver;
                        Config.prevMode = GameMode.None;
                    }
                    else if (Config.prevMode == GameMode.BloodGamePass)
                    {
                        Config.currentMode = GameMode.BloodGamePass;
                        Config.prevMode = GameMode.None;
                    }
                    else
                    {
                        Config.currentMode = GameMode.HomePage;
                    }
                }
            }
            if (GUI.Button(chongzhiBtnRect, string.Empty, chongzhiStyle))
            {
                if (!ischongzhi)
                {
                    // Switching to Shop leaves the Item mode, so OnGUI sets isFirst, and a later
                    // return rebuilds this screen from the first item.
                    Config.currentMode = GameMode.Shop;
                }
            }
            GUI.Label(goldBgRect, goldBg);
            GUI.Label(goldIconRect, goldIcon);
            // The gold balance is read from GameData on every call, so a purchase shows at once.
            GUI.Label(goldNumRect, GameData.GetInt(GameKey.Gold.ToString(), 0).ToString(), goldNumStyle);

            // The dialog is drawn last so the full-screen mask and the panel cover everything
            // else. Close clears ischongzhi, which enables the other buttons again.
            if (ischongzhi)
            {
                GUI.DrawTexture(bgRect, maskBg);
                GUI.DrawTexture(dialogRect, dialog);
                if(GUI.Button(dialogChongZhiRect,string.Empty,chongzhiStyle))
                {
                    Config.currentMode = GameMode.Shop;
                }
                GUI.Label(chongzhiTextRect, "您的金币余额不足，请及时充值！", chongzhiTextStyle);
                if (GUI.Button(closeBtnRect, string.Empty, closeBtnStyle))
                {
                    ischongzhi = false;
                }
            }
        }
        else
        {
            isFirst = true;
        }
	}

    /// <summary>
    /// Each texture loads only while its field is still null, so textures are fetched once per
    /// component. The rectangles, arrays and styles are recreated on every call from the current
    /// Screen size and GUIConfig.scaleX and scaleY.
    /// </summary>
    void LoadItemResource()
    {

        if (store_bg == null)
        {
            store_bg = Resources.Load("Textures/Item/item_bg") as Texture2D;
        }
        if (detail_bg == null)
        {
            detail_bg = Resources.Load("Textures/Item/item_bg_kuang") as Texture2D;
        }
        if (item1 == null)
        {
            item1 = Resources.Load("Textures/Item/j1") as Texture2D;
        }
        if (item2 == null)
        {
            item2 = Resources.Load("Textures/Item/j2") as Texture2D;
        }
        if (item3 == null)
        {
            item3 = Resources.Load("Textures/Item/j3") as Texture2D;
        }
        if (item4 == null)
        {
            item4 = Resources.Load("Textures/Item/j4") as Texture2D;
        }
        if (item5 == null)
        {
            item5 = Resources.Load("Textures/Item/j5") as Texture2D;
        }
        if (item6 == null)
        {
            item6 = Resources.Load("Textures/Item/j6") as Texture2D;
        }
        if (itemBig1 == null)
        {
            itemBig1 = Resources.Load("Textures/Item/j1press") as Texture2D;
        }
        if (itemBig2 == null)
        {
            itemBig2 = Resources.Load("Textures/Item/j2press") as Texture2D;
        }
        if (itemBig3 == null)
        {
            itemBig3 = Resources.Load("Textures/Item/j3press") as Texture2D;
        }
        if (itemBig4 == null)
        {
            itemBig4 = Resources.Load("Textures/Item/j4press") as Texture2D;
        }
        if (itemBig5 == null)
        {
            itemBig5 = Resources.Load("Textures/Item/j5press") as Texture2D;
        }
        if (itemBig6 == null)
        {
            itemBig6 = Resources.Load("Textures/Item/j6press") as Texture2D;
        }
        if (buyBtn == null)
        {
            buyBtn = Resources.Load("Textures/Item/buy1") as Texture2D;
        }
        if (buyPressBtn == null)
        {
            buyPressBtn = Resources.Load("Textures/Item/buypress1") as Texture2D;
        }
        if (numBackgroud == null)
        {
            numBackgroud = Resources.Load("Textures/Item/item_bg_kuang1") as Texture2D;
        }
        if (itemPrice == null)
        {
            itemPrice = Resources.Load("Textures/Item/item_number") as Texture2D;
        }
        if (backBtn == null)
        {
            backBtn = Resources.Load("Textures/Item/backbtn") as Texture2D;
        }
        if (backPressBtn == null)
        {
            backPressBtn = Resources.Load("Textures/Item/backbtnpress") as Texture2D;
        }
        if (chongzhiBtn == null)
        {
            chongzhiBtn = Resources.Load("Textures/Item/money") as Texture2D;
        }
        if (chongzhiPressBtn == null)
        {
            chongzhiPressBtn = Resources.Load("Textures/Item/moneyPress") as Texture2D;
        }
        if (goldBg == null)
        {
            goldBg = Resources.Load("Textures/Item/jinbi") as Texture2D;
        }
        if (goldIcon == null)
        {
            goldIcon = Resources.Load("Textures/Item/gold") as Texture2D;
        }
        if (dialog == null)
        {
            dialog = Resources.Load("Textures/Storage/hite_bg") as Texture2D;
        }
        if (maskBg == null)
        {
            maskBg = Resources.Load("Textures/Item/hit_bg") as Texture2D;
        }
        if (yaoshi == null)
        {
            yaoshi = Resources.Load("Textures/Item/j7") as Texture2D;
        }
        if (yaoshiPress == null)
        {
            yaoshiPress = Resources.Load("Textures/Item/j7press") as Texture2D;
        }
        if (closeBtn == null)
        {
            closeBtn = Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
        }
        if (closePressBtn == null)
        {
            closePressBtn = Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
        }
        // The key textures come first here, which is why index 0 in OnGUI stands for the key.
        items = new Texture2D[] { yaoshi, item1, item2, item3, item4, item5, item6 };
        itemBigs = new Texture2D[] { yaoshiPress, itemBig1, itemBig2, itemBig3, itemBig4, itemBig5, itemBig6 };

        bgRect = new Rect(0, 0, Screen.width, Screen.height);
        // The detail panel is centred horizontally and its bottom edge sits on the bottom of the
        // screen.
        detail_bgRect = new Rect((Screen.width - detail_bg.width*GUIConfig.scaleX)/2,Screen.height-detail_bg.height*GUIConfig.scaleX, detail_bg.width*GUIConfig.scaleX,detail_bg.height*GUIConfig.scaleX);

        // The first slot is centred horizontally using the pressed texture's size. Its y places
        // its bottom edge 0.2 of its height above mid-screen, inside the swipe area.
        item1Rect = new Rect((Screen.width - itemBig1.width * GUIConfig.scaleX) / 2, Screen.height / 2 - itemBig1.height * 1.2f * GUIConfig.scaleX, itemBig1.width * GUIConfig.scaleX, itemBig1.height * GUIConfig.scaleX);
        // Each following slot sits one scaled width to the right of the one before, so the slots
        // touch edge to edge and one slide of that width brings the next slot into the centre.
        item2Rect = new Rect(item1Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);
        item3Rect = new Rect(item2Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);
        item4Rect = new Rect(item3Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);
        item5Rect = new Rect(item4Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);
        item6Rect = new Rect(item5Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);
        item7Rect = new Rect(item6Rect.x + itemBig1.width * GUIConfig.scaleX, item1Rect.y, item1Rect.width, item1Rect.height);

        // Rect is a struct, so both arrays hold copies. Shifting itemRects leaves item1Rect and
        // the other fields unchanged.
        itemRects = new Rect[] { item1Rect, item2Rect, item3Rect, item4Rect, item5Rect, item6Rect, item7Rect };
        oriItemRects = new Rect[] { item1Rect, item2Rect, item3Rect, item4Rect, item5Rect, item6Rect, item7Rect };

       
        itemTitles = new string[] { "魔法钥匙", "奥术符文", "力量符文", "透明符文", "冰冻符文", "火焰符文", "落星符文" };
        itemDetails = new string[] { "进入血色试炼关卡的必须物品，一个魔法钥匙能开启一次。", "单一的攻击法术，能够将怪物击毙。\n伤害30，只能杀死怪物。", "使用时力量倍增，能够推动障碍物一次，同时可以增强魔法伤害x1.2倍，可以更多方式，更快速的到达目的地。", "使用时能够将身体变为透明，可以穿越石块和障碍物，达到事半功倍的效果，同时可以躲避魔法弹攻击。", "命中后可以将怪物变成冰块，可以像石块一样推动，可以用来触动陷阱机关，一定时间后冰块自行解冻。\n伤害20，并且减速。", "强大的毁灭法术，不仅能够击毁障碍物和石块，还能够杀死怪物是不可多得的利器。\n伤害40。", "怪物克星，使用后召唤3个法术弹，随机攻击地图上的3个怪物，若得到力量符文的增益，则召唤的法术弹变为4个。\n伤害40。" };
        itemTitleRect = new Rect(detail_bgRect.x + 120 * GUIConfig.scaleX, detail_bgRect.y +50 * GUIConfig.scaleX, 100 * GUIConfig.scaleX, 50 * GUIConfig.scaleY);
        itemDetailRect = new Rect(itemTitleRect.x - 40*GUIConfig.scaleX, itemTitleRect.y + 90*GUIConfig.scaleX, 848 * GUIConfig.scaleX, 200 * GUIConfig.scaleX);
        // The buy button is placed relative to the bottom-right corner using multiples of its own
        // scaled size.
        buyBtnRect = new Rect(Screen.width - buyBtn.width * GUIConfig.scaleX * 1.5f, Screen.height - buyBtn.height * GUIConfig.scaleX * 1.6f, buyBtn.width * GUIConfig.scaleX, buyBtn.height * GUIConfig.scaleX);
        numTextRect = new Rect(Screen.width - numBackgroud.width * GUIConfig.scaleX * 1.2f, detail_bgRect.y + 40 * GUIConfig.scaleX, numBackgroud.width * GUIConfig.scaleX, numBackgroud.height * GUIConfig.scaleX);
        itemPriceRect = new Rect((Screen.width - itemPrice.width * GUIConfig.scaleX) / 2, item1Rect.y+item1.height*GUIConfig.scaleX*0.82f, itemPrice.width*GUIConfig.scaleX, itemPrice.height*GUIConfig.scaleX);
        backBtnRect = new Rect(20 * GUIConfig.scaleX, 20 * GUIConfig.scaleX, backBtn.width * GUIConfig.scaleX, backBtn.height * GUIConfig.scaleX);
        // The top-up button sits near the top right. The gold background starts at the button's
        // right edge, and the icon and number are placed inside that background.
        chongzhiBtnRect = new Rect(Screen.width - chongzhiBtn.width * GUIConfig.scaleX * 2.5f, 10 * GUIConfig.scaleX, chongzhiBtn.width * GUIConfig.scaleX, chongzhiBtn.height * GUIConfig.scaleX);
        goldBgRect = new Rect(chongzhiBtnRect.x + chongzhiBtnRect.width, chongzhiBtnRect.y, goldBg.width * GUIConfig.scaleX, goldBg.height * GUIConfig.scaleX);
        goldIconRect = new Rect(goldBgRect.x + 5 * GUIConfig.scaleX, goldBgRect.y + goldBgRect.height / 2 - goldIcon.height * GUIConfig.scaleX / 2 + 2 * GUIConfig.scaleX, goldIcon.width * GUIConfig.scaleX, goldIcon.height * GUIConfig.scaleX);
        // The number starts just right of the icon, overlapping it by 5 scaled pixels, and fills
        // the rest of the gold background.
        goldNumRect = new Rect(goldIconRect.x + goldIconRect.width - 5 * GUIConfig.scaleX, goldBgRect.y, goldBgRect.width - goldIconRect.width, goldBgRect.height);
        dialogRect = new Rect((Screen.width - dialog.width * GUIConfig.scaleX) / 2, (Screen.height - dialog.height * GUIConfig.scaleX) / 2, dialog.width * GUIConfig.scaleX, dialog.height * GUIConfig.scaleX);
        // The dialog's top-up button reuses the store's top-up texture and is centred near the
        // dialog's bottom edge.
        dialogChongZhiRect = new Rect((Screen.width - chongzhiBtn.width * GUIConfig.scaleX) / 2, dialogRect.y + dialogRect.height - chongzhiBtn.height * GUIConfig.scaleX * 1.5f, chongzhiBtn.width * GUIConfig.scaleX, chongzhiBtn.height * GUIConfig.scaleX);
        chongzhiTextRect = new Rect((Screen.width - 370 * GUIConfig.scaleX) / 2, Screen.height / 2 - 80 * GUIConfig.scaleX, 370 * GUIConfig.scaleX, 100 * GUIConfig.scaleX);
        closeBtnRect = new Rect(dialogRect.x + dialogRect.width - closeBtn.width * GUIConfig.scaleX * 1.2f
                                , dialogRect.y + 20*GUIConfig.scaleX, closeBtn.width*GUIConfig.scaleX,
                                closeBtn.height*GUIConfig.scaleX);

        // Prices in gold, in the same index order as the titles and textures.
        goldItems = new string[] { "1000", "200", "150", "200", "250", "350", "600" };
        itemTitleStyle = new GUIStyle();
        itemTitleStyle.normal.textColor = new Color(0.4f, 0.78f, 1f);
        itemTitleStyle.alignment = TextAnchor.MiddleCenter;
        itemTitleStyle.fontStyle = FontStyle.Bold;
        // Font sizes are multiplied by scaleX so the text keeps its size relative to the scaled
        // layout.
        itemTitleStyle.fontSize = (int)(40 * GUIConfig.scaleX);
        itemDetailStyle = new GUIStyle();
        itemDetailStyle.normal.textColor = Color.white;
        itemDetailStyle.wordWrap = true;
        itemDetailStyle.fontSize = (int)(30 * GUIConfig.scaleX);
        // Button styles swap to the pressed texture while the button is held down and draw no
        // text, since the buttons are created with an empty label.
        buyBtnStyle = new GUIStyle();
        buyBtnStyle.normal.background = buyBtn;
        buyBtnStyle.active.background = buyPressBtn;
        numTextStyle = new GUIStyle();
        numTextStyle.normal.textColor = new Color(1f, 0.56f, 0f);
        numTextStyle.fontSize = (int)(30 * GUIConfig.scaleX);
        numTextStyle.alignment = TextAnchor.MiddleCenter;
        // The owned-count and price labels draw their text over a background texture, so the
        // rectangle sizes match those textures.
        numTextStyle.normal.background = numBackgroud;
        numTextStyle.fontStyle = FontStyle.Bold;
        priceTextStyle = new GUIStyle();
        priceTextStyle.normal.textColor = Color.white;
        priceTextStyle.fontSize = (int)(35 * GUIConfig.scaleX);
        priceTextStyle.alignment = TextAnchor.MiddleCenter;
        priceTextStyle.normal.background = itemPrice;
        priceTextStyle.fontStyle = FontStyle.Bold;
        backBtnStyle = new GUIStyle();
        backBtnStyle.normal.background = backBtn;
        backBtnStyle.active.background = backPressBtn;
        chongzhiStyle = new GUIStyle();
        chongzhiStyle.normal.background = chongzhiBtn;
        chongzhiStyle.active.background = chongzhiPressBtn;
        goldNumStyle = new GUIStyle();
        goldNumStyle.normal.textColor = Color.white;
        goldNumStyle.fontSize = (int)(35 * GUIConfig.scaleX);
        goldNumStyle.alignment = TextAnchor.MiddleLeft;
        goldNumStyle.fontStyle = FontStyle.Bold;
        chongzhiTextStyle = new GUIStyle();
        chongzhiTextStyle.normal.textColor = new Color(1f, 0.56f, 0f);
        chongzhiTextStyle.fontSize = (int)(30 * GUIConfig.scaleX);
        chongzhiTextStyle.alignment = TextAnchor.MiddleCenter;
        chongzhiTextStyle.fontStyle = FontStyle.Bold;
        closeBtnStyle = new GUIStyle();
        closeBtnStyle.normal.background = closeBtn;
        closeBtnStyle.active.background = closePressBtn;

    }
}
