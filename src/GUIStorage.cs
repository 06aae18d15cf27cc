/*
 * Draws the storage screen with Unity's immediate-mode GUI: a 5×5 inventory grid on the left and,
 * on the right, either four potion recipes or four character upgrades, chosen by two tabs. OnGUI
 * does all the drawing and input handling while Config.currentMode is GameMode.Storage. On the
 * first event after entering that mode, it calls LoadStorageResource, which uses InitDetail to
 * fill the description dictionary, rebuilds the list of owned items from GameData, loads textures
 * and lays out every rect and style. Clicking a grid item opens a dialog with its description; for
 * potions and the full key, the dialog also sells a typed quantity for gold. While the dialog is
 * open, isHit is false, which disables every background control; stock changes go through
 * ComponentFactory.taskSystem, while counts are read from GameData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class GUIStorage : MonoBehaviour {
	/// <summary>
	/// 背包界面UI。
	/// </summary>
	bool isFirst = true;
	/// <summary>
	/// Keys of the items shown in the grid, in grid order. LoadStorageResource rebuilds it from
	/// stocks above zero on each entry to the screen, and crafting may append a potion key during
	/// the visit. Nothing removes a key whose stock later drops to zero, so OnGUI has to skip such
	/// entries itself.
	/// </summary>
	List<string> itemNameList = new List<string>();
	/// <summary>
	/// Textures are filled by LoadStorageResource only while they are still null. They are
	/// therefore loaded once and kept across later visits to the screen, unlike the rects and
	/// styles, which are rebuilt on every visit.
	/// </summary>
	private Texture2D storageBg;
	private Texture2D storageKuang;
	private Texture2D beibaoTitle;
	private Texture2D homePageBtn;
	private Texture2D homePagePressBtn;
	private Texture2D lianyaoBtn;
	private Texture2D lianyaoPressBtn;
	private Texture2D rolepropertyBtn;
	private Texture2D rolepropertyPressBtn;
	private Texture2D iconKuang;
	private Texture2D item1;
	private Texture2D item2;
	private Texture2D item3;
	private Texture2D item4; 
	private Texture2D item5;
	private Texture2D item6;
	private Texture2D itemKuang2;
	private Texture2D cheng;
	private Texture2D dengyu;
	private Texture2D ex_bg;
	private Texture2D ex_bg1;
	private Texture2D upBtn;
	private Texture2D upPressBtn;
	private Texture2D keywhite;
	private Texture2D keyBlue;
	private Texture2D keyRed;
	private Texture2D keyPurple;
	private Texture2D keyFull;
	private Texture2D bingjicao;
	private Texture2D hongyaoshi;
	private Texture2D mochen;
	private Texture2D mohuangcao;
	private Texture2D tianxiangyulu;
	private Texture2D xingchenzhixie;
	private Texture2D xukong;
	private Texture2D jingshen;
	private Texture2D kangxing;
	private Texture2D lianjin;
	private Texture2D minjieyaoshui;
	private Texture2D hechengBtn;
	private Texture2D hechengPressBtn;
	private Texture2D sellBtn;
	private Texture2D sellPressBtn;
	/// <summary>
	/// 出售弹出框.
	/// </summary>
	private Texture2D dialogBg;
	private Texture2D dialogBgOk;
	private Texture2D dialogBgNo;
	private Texture2D hechengnoBtn;
	private Texture2D dialogBgOkPress;
	private Texture2D dialogBgNoPress;
	private Texture2D gold;
	private Texture2D dialogTextBg;

	private Texture2D upGrayBtn;
	/// <summary>
	/// These single rects act mainly as origins and reference sizes. LoadStorageResource derives
	/// the arrays below from them, using Screen.width, Screen.height and GUIConfig.scaleX at the
	/// moment the screen is entered.
	/// </summary>
	private Rect storageBgRect;
	private Rect storageKuang1Rect;
	private Rect storageKuang2Rect;
	private Rect beibaoTitleRect;
	private Rect homePageBtnRect;
	private Rect lianyaoBtnRect;
	private Rect rolepropertyRect;
	private Rect iconKuangRect;
	private Rect itemRect;
	private Rect itemTextRect;
	private Rect itemKuang2Rect;
	private Rect rolepropertyTextRect;
	private Rect dialogBgRect;
	private Rect dialogOkRect;
	private Rect dialogNoRect;
	private Rect dialogtextRect;
	private Rect dialogIconRect;
	private Rect dialogChengRect;
	private Rect dialogNumRect;
	private Rect dialoghintRect;
	private Rect dialogtext2Rect;
	private Rect dialogNo2Rect;
	private Rect dialogDengyuRect;
	private Rect dialogTotalRect;
	private Rect goldRect;

	/// <summary>
	/// Grid cell and count-label rects for the 5×5 inventory. The first index steps horizontally
	/// and the second vertically, which is why OnGUI indexes them as [column,row].
	/// </summary>
	private Rect[,] iconKuangRects;
	private Rect[,] itemTextRects;
	/// <summary>
	/// Progress slot rects, indexed [slot 0–4, property row 0–3]; each property row has five slots
	/// laid side by side.
	/// </summary>
	private Rect[,] itemprogressRects;
	/// <summary>
	/// These length-4 arrays are indexed by the row of the right-hand panel. That is the same index
	/// that picks the recipe or property case in OnGUI's switch statements.
	/// </summary>
	private Rect[] itemKuang2Rects;
	private Rect[] lianyao1Rects;
	private Rect[] lianyao2Rects;
	private Rect[] lianyao3Rects;
	private Rect[] lianyao4Rects;
	private Rect[] cheng1Rects;
	private Rect[] cheng2Rects;
	private Rect[] cheng3Rects;
	private Rect[] lianyaoText1Rects;
	private Rect[] lianyaoText2Rects;
	private Rect[] lianyaoText3Rects;
	private Rect[] lianyaoDetailRects;
	/// <summary>
	/// Recipe captions, one per crafting row; index i must describe the potion that OnGUI's
	/// crafting case i produces.
	/// </summary>
	private string[] lianyaoDetailTexts;
	private Rect[] rolepropertyTextRects;
	/// <summary>
	/// Captions for the four property rows, in the order of OnGUI's property cases: Xingyun,
	/// Lianjin, Kangxing, then Jingshen. This differs from the crafting order, where Jingshenyaoji
	/// comes before Kangxingyaoji.
	/// </summary>
	string[] rolepropertyTexts;
	private Rect[] progressRects;
	private Rect[] biliRects;
	private Rect[] upRects;
	private Rect[] rolepropertyIconRects;
	private Rect[] rolepropertyCountRects;
	private Rect[] hechengBtnRects;

	/// <summary>
	/// Rects for the "xN" quantity badges drawn on the bottom-right corner of each recipe's three
	/// ingredient icons.
	/// </summary>
	private Rect[] lianyao1NumRects;
	private Rect[] lianyao2NumRects;
	private Rect[] lianyao3NumRects;

	/// <summary>
	/// Styles are created anew on each entry, with font sizes scaled by GUIConfig.scaleX. Button
	/// styles swap their background between normal and active to show a pressed state.
	/// </summary>
	private GUIStyle  homePageBtnStyle;
	private GUIStyle  itemTextStyle;
	private GUIStyle  lianyaoDetailStyle;
	private GUIStyle  rolepropertyStyle;
	private GUIStyle  biliStyle;
	private GUIStyle  upStyle;
	private GUIStyle  hechengStyle;
	private GUIStyle  sellBtnStyle;
	private GUIStyle  dialogTextStyle;
	private GUIStyle  dialogOkStyle;
	private GUIStyle  dialogNoStyle;
	private GUIStyle  dialogText2Style;
	private GUIStyle  dialogNumStyle;
	private GUIStyle  dialogNum2Style;
	private GUIStyle  dialogHintStyle;
	/// <summary>
	/// Quantity typed in the sale dialog, kept as text because it is bound to a TextField. It
	/// starts at "1" and is not reset when a dialog opens, so the last value carries over to the
	/// next sale.
	/// </summary>
	string yaojiNum = "1";

	/// <summary>
	/// True shows the crafting panel and false the property panel. It keeps its value across visits
	/// because LoadStorageResource does not touch it.
	/// </summary>
	private  bool isLianyao = true;


	/// <summary>
	/// Description text for each item key, shown in the dialog; InitDetail refills it on every
	/// entry.
	/// </summary>
	private Dictionary<string,string> detailDic = new Dictionary<string, string>(); 
	void Start () {
	
	}

	
	void Update () {
	
	}
	/// <summary>
	/// isDialog marks the item dialog as open, and isHit works as its complement for the
	/// background. Every grid, tab, home, craft and upgrade action also requires isHit, so setting
	/// it to false when the dialog opens freezes the rest of the screen until a dialog button
	/// restores it.
	/// </summary>
	bool isDialog;
	bool isHit = true;
	/// <summary>
	/// gameTime stores Time.time when a sale fails for lack of stock, and isNotEnough keeps the
	/// failure hint up. OnGUI shows the hint until 3 seconds have passed since gameTime.
	/// </summary>
	float gameTime;
	bool isNotEnough;

	/// <summary>
	/// Key of the item whose dialog is open. A grid click sets it together with isDialog, and it
	/// picks the dialog's buttons, icon, price and description.
	/// </summary>
	string currentKey;
	/// <summary>
	/// 加载UI资源.
	/// </summary>
	void OnGUI () {
		// Unity may call OnGUI several times per frame, once for each GUI event such as layout,
		// repaint or mouse input, so everything below runs per event. Outside the storage mode
		// nothing is drawn, and the else branch re-arms the one-time load.
		if(Config.currentMode == GameMode.Storage)
		{
			// Loading here rather than in Start lets it repeat on every entry into the mode: the
			// item list and layout are rebuilt each time isFirst has been set back by the else
			// branch.
			if(isFirst)
			{
				LoadStorageResource();
				
				isFirst = false;
			}
			// Draw order sets stacking. The full-screen background comes first, then the title and
			// the two panel frames, so controls drawn afterwards appear on top.
			GUI.DrawTexture(storageBgRect,storageBg);
			GUI.DrawTexture(beibaoTitleRect,beibaoTitle);
			GUI.DrawTexture(storageKuang1Rect,storageKuang);
			GUI.DrawTexture(storageKuang2Rect,storageKuang);

			// GUI.Button is evaluated before isHit, so this button still consumes a click while
			// the dialog blocks it; the click then has no effect.
			if(GUI.Button (homePageBtnRect, string.Empty,homePageBtnStyle)&&isHit)
			{
				Config.currentMode = GameMode.HomePage;
			}
			// The tabs are textures, not buttons. The active tab gets its pressed texture, and a
			// raw MouseDown inside the other tab's rect flips isLianyao, so clicking the already
			// active tab does nothing.
			if(isLianyao)//显示炼药界面的视图
			{
				GUI.DrawTexture(lianyaoBtnRect,lianyaoPressBtn);
				GUI.DrawTexture(rolepropertyRect,rolepropertyBtn);
				if(Event.current.type == EventType.MouseDown &&isHit)
				{
					if(rolepropertyRect.Contains(Event.current.mousePosition))
					{
						isLianyao = false;
					}
				}
			}else//显示人物属性视图
			{
				GUI.DrawTexture(rolepropertyRect,rolepropertyPressBtn);
				GUI.DrawTexture(lianyaoBtnRect,lianyaoBtn);
				if(Event.current.type == EventType.MouseDown &&isHit)
				{
					if(lianyaoBtnRect.Contains(Event.current.mousePosition ))
					{
						isLianyao = true;
					}
				}
			}
			// count is the read position in itemNameList. Cells are visited row by row, left to
			// right, and each cell consumes one or more list entries. Cells past the end of the
			// list show only their empty frame.
			int count=0;
			for(int row = 0; row < 5;row++)
			{
				for(int column = 0; column < 5;column++)
				{
					// The frame is drawn for every cell, filled or not, and the item button is
					// drawn over it.
					GUI.DrawTexture(iconKuangRects[column,row],iconKuang);
					if(count<itemNameList.Count )
					{
						string name = itemNameList[count];
						// The checks below are separate ifs, not else-ifs, and run in a fixed
						// order. A matched entry always advances count. If its stock is above
						// zero, it is drawn in this cell; if the stock has fallen to zero, the
						// next list entry is loaded into name and tested by the checks that
						// follow. For example, with the list [Potence(0), Fire(2)], Potence is
						// skipped and Fire is drawn in the first cell. An entry whose check sits
						// earlier in the chain waits for the next cell.
						if(name.Equals(ItemType.Potence.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.Potence.ToString())>0)
							{
								// Clicking an item opens the dialog for it and lowers isHit, which
								// blocks all background controls on later events until the dialog
								// closes.
								if(GUI.Button (iconKuangRects[column,row],item1,GUIStyle.none)&&isHit)
								{
									isDialog = true;isHit = false;
									currentKey = ItemType.Potence.ToString();
								}
								// The count label is drawn after the button so it sits on top of
								// the icon, in the corner offset given by itemTextRect.
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								// The stock is zero. This guard keeps the read inside the list
								// when the skipped entry was the last one, and the cell is then
								// left empty.
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(ItemType.Arcane.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.Arcane.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],item2,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = ItemType.Arcane.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(ItemType.ArcaneExplosion.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.ArcaneExplosion.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],item3,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = ItemType.ArcaneExplosion.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(ItemType.Transparent.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.Transparent.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],item4,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = ItemType.Transparent.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(ItemType.Freeze.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.Freeze.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],item5,GUIStyle.none)&&isHit)
								{
									isDialog = true;isHit = false;
									currentKey = ItemType.Freeze.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(ItemType.Fire.ToString()))
						{
							count++;
							if(GameData.GetInt(ItemType.Fire.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],item6,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = ItemType.Fire.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.KeyBlue.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.KeyBlue.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],keyBlue,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.KeyBlue.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.KeyPurple.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.KeyPurple.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],keyPurple,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.KeyPurple.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.KeyRed.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.KeyRed.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],keyRed,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.KeyRed.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}

						if(name.Equals(GameKey.KeyWhite.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.KeyWhite.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],keywhite,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.KeyWhite.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.KeyFull.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.KeyFull.ToString())>0)
							{
								// The full key and the four potions are the sellable items. Their
								// icon is drawn as a plain texture and covered by an empty button
								// in sellBtnStyle, while the other items use their icon as button
								// content with no style.
								GUI.DrawTexture(iconKuangRects[column,row],keyFull);
								if(GUI.Button (iconKuangRects[column,row],string.Empty,sellBtnStyle)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.KeyFull.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Bingjicao.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Bingjicao.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],bingjicao,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Bingjicao.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Hongyaoshi.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Hongyaoshi.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],hongyaoshi,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Hongyaoshi.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Mochen.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Mochen.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],mochen,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Mochen.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Mohuangcao.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Mohuangcao.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],mohuangcao,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Mohuangcao.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Tianxiangyulu.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Tianxiangyulu.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],tianxiangyulu,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Tianxiangyulu.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Xingchenzhixie.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Xingchenzhixie.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],xingchenzhixie,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Xingchenzhixie.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Xukongsuipian.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Xukongsuipian.ToString())>0)
							{
								if(GUI.Button (iconKuangRects[column,row],xukong,GUIStyle.none)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Xukongsuipian.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Xingyunyaoji.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Xingyunyaoji.ToString())>0)
							{
								// The Xingyunyaoji potion is shown with the minjieyaoshui texture,
								// here and also in the recipe, property and dialog icons.
								GUI.DrawTexture(iconKuangRects[column,row],minjieyaoshui);
								if(GUI.Button (iconKuangRects[column,row],string.Empty,sellBtnStyle)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Xingyunyaoji.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Lianjinyaoji.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Lianjinyaoji.ToString())>0)
							{
								GUI.DrawTexture(iconKuangRects[column,row],lianjin);
								if(GUI.Button (iconKuangRects[column,row],string.Empty,sellBtnStyle)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Lianjinyaoji.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Jingshenyaoji.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Jingshenyaoji.ToString())>0)
							{
								GUI.DrawTexture(iconKuangRects[column,row],jingshen);
								if(GUI.Button (iconKuangRects[column,row],string.Empty,sellBtnStyle)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Jingshenyaoji.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
						if(name.Equals(GameKey.Kangxingyaoji.ToString()))
						{
							count++;
							if(GameData.GetInt(GameKey.Kangxingyaoji.ToString())>0)
							{
								GUI.DrawTexture(iconKuangRects[column,row],kangxing);
								if(GUI.Button (iconKuangRects[column,row],string.Empty,sellBtnStyle)&&isHit)
								{isDialog = true;isHit = false;
									currentKey = GameKey.Kangxingyaoji.ToString();
								}
								GUI.Label (itemTextRects[column,row],GameData.GetInt(name).ToString(),itemTextStyle);
							}else
							{
								if(count<itemNameList.Count )
								{
									name = itemNameList[count];
								}
							}
						}
					}
				}
			}
			// Crafting panel: four fixed recipes, one per row. Each row shows three ingredients
			// with their amounts, the resulting potion and a craft button that works only when
			// every amount is in stock.
			if(isLianyao)//显示炼药界面
			{
				// itemKuang2Rects has four entries, so the switch below has a case for every row.
				for(int i = 0; i < itemKuang2Rects.Length; i++)
				{
					switch(i)
					{
					case 0:
						GUI.DrawTexture(itemKuang2Rects[i],itemKuang2);
						GUI.DrawTexture(lianyao1Rects[i],bingjicao);
						GUI.DrawTexture(cheng1Rects[i],cheng);
						GUI.DrawTexture(lianyao2Rects[i],xingchenzhixie);
						GUI.DrawTexture(cheng2Rects[i],cheng);
						GUI.DrawTexture(lianyao3Rects[i],mochen);
						GUI.DrawTexture(cheng3Rects[i],dengyu);
						GUI.DrawTexture(lianyao4Rects[i],minjieyaoshui);
						GUI.Label(lianyaoDetailRects[i],lianyaoDetailTexts[i],lianyaoDetailStyle);
						// The amounts tested here, spent below and printed as "xN" labels are
						// written separately, so changing a recipe means updating all three
						// places. Here 3 Bingjicao, 2 Xingchenzhixie and 3 Mochen make one
						// Xingyunyaoji.
						if(GameData.GetInt(GameKey.Bingjicao.ToString()) >= 3 &&
						   GameData.GetInt(GameKey.Xingchenzhixie.ToString()) >= 2&&
						   GameData.GetInt(GameKey.Mochen.ToString()) >= 3)//判断原料是否足够
						{
							if(GUI.Button(hechengBtnRects[i],string.Empty,hechengStyle)&&isHit)
							{
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Bingjicao.ToString(),3);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Xingchenzhixie.ToString(),2);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Mochen.ToString(),3);
								//剂量为0，并且不在列表里面
								if(GameData.GetInt(GameKey.Xingyunyaoji.ToString()) == 0 &&
								   !itemNameList.Contains(GameKey.Xingyunyaoji.ToString()))
								{
									itemNameList.Add(GameKey.Xingyunyaoji.ToString());
								}
								// The list test above reads the potion count before this call adds
								// the new potion. If this call came first and raised the count,
								// the zero test would fail and a potion crafted from zero would
								// stay out of the grid list until the screen is reopened.
								ComponentFactory.taskSystem.AddCollection(GameKey.Xingyunyaoji.ToString(),1);
							}
						}else
						{
							// Without enough ingredients, the craft button is replaced by its grey
							// texture, which is drawn but cannot be clicked.
							GUI.DrawTexture(hechengBtnRects[i],hechengnoBtn);
						}
						GUI.Label(lianyao1NumRects[i],"x3",itemTextStyle);
						GUI.Label(lianyao2NumRects[i],"x2",itemTextStyle);
						GUI.Label(lianyao3NumRects[i],"x3",itemTextStyle);
						break;
					case 1:
						GUI.DrawTexture(itemKuang2Rects[i],itemKuang2);
						GUI.DrawTexture(lianyao1Rects[i],hongyaoshi);
						GUI.DrawTexture(cheng1Rects[i],cheng);
						GUI.DrawTexture(lianyao2Rects[i],mohuangcao);
						GUI.DrawTexture(cheng2Rects[i],cheng);
						GUI.DrawTexture(lianyao3Rects[i],xukong);
						GUI.DrawTexture(cheng3Rects[i],dengyu);
						GUI.DrawTexture(lianyao4Rects[i],lianjin);
						GUI.Label(lianyaoDetailRects[i],lianyaoDetailTexts[i],lianyaoDetailStyle);
						// 3 Hongyaoshi, 3 Mohuangcao and 3 Xukongsuipian make one Lianjinyaoji;
						// the labels below repeat these amounts.
						if(GameData.GetInt(GameKey.Hongyaoshi.ToString()) >= 3 &&
						   GameData.GetInt(GameKey.Mohuangcao.ToString()) >= 3&&
						   GameData.GetInt(GameKey.Xukongsuipian.ToString()) >= 3)
						{
							if(GUI.Button(hechengBtnRects[i],string.Empty,hechengStyle)&&isHit)
							{
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Hongyaoshi.ToString(),3);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Mohuangcao.ToString(),3);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Xukongsuipian.ToString(),3);
								//剂量为0，并且不在列表里面
								if(GameData.GetInt(GameKey.Lianjinyaoji.ToString()) == 0 &&
								   !itemNameList.Contains(GameKey.Lianjinyaoji.ToString()))
								{
									itemNameList.Add(GameKey.Lianjinyaoji.ToString());
								}
								ComponentFactory.taskSystem.AddCollection(GameKey.Lianjinyaoji.ToString(),1);
							}
						}else
						{
							GUI.DrawTexture(hechengBtnRects[i],hechengnoBtn);
						}
						GUI.Label(lianyao1NumRects[i],"x3",itemTextStyle);
						GUI.Label(lianyao2NumRects[i],"x3",itemTextStyle);
						GUI.Label(lianyao3NumRects[i],"x3",itemTextStyle);
						break;
					case 2:
						GUI.DrawTexture(itemKuang2Rects[i],itemKuang2);
						GUI.DrawTexture(lianyao1Rects[i],bingjicao);
						GUI.DrawTexture(cheng1Rects[i],cheng);
						GUI.DrawTexture(lianyao2Rects[i],xukong);
						GUI.DrawTexture(cheng2Rects[i],cheng);
						GUI.DrawTexture(lianyao3Rects[i],tianxiangyulu);
						GUI.DrawTexture(cheng3Rects[i],dengyu);
						GUI.DrawTexture(lianyao4Rects[i],jingshen);
						GUI.Label(lianyaoDetailRects[i],lianyaoDetailTexts[i],lianyaoDetailStyle);
						// 2 Bingjicao, 3 Xukongsuipian and 2 Tianxiangyulu make one Jingshenyaoji.
						// Bingjicao and Xukongsuipian also feed other recipes, so crafting here
						// lowers the stock those rows test.
						if(GameData.GetInt(GameKey.Bingjicao.ToString()) >= 2 &&
						   GameData.GetInt(GameKey.Xukongsuipian.ToString()) >= 3&&
						   GameData.GetInt(GameKey.Tianxiangyulu.ToString()) >= 2)
						{
							if(GUI.Button(hechengBtnRects[i],string.Empty,hechengStyle)&&isHit)
							{
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Bingjicao.ToString(),2);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Xukongsuipian.ToString(),3);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Tianxiangyulu.ToString(),2);
								//剂量为0，并且不在列表里面
								if(GameData.GetInt(GameKey.Jingshenyaoji.ToString()) == 0 &&
								   !itemNameList.Contains(GameKey.Jingshenyaoji.ToString()))
								{
									itemNameList.Add(GameKey.Jingshenyaoji.ToString());
								}
								ComponentFactory.taskSystem.AddCollection(GameKey.Jingshenyaoji.ToString(),1);
							}
						}else
						{
							GUI.DrawTexture(hechengBtnRects[i],hechengnoBtn);
						}
						GUI.Label(lianyao1NumRects[i],"x2",itemTextStyle);
						GUI.Label(lianyao2NumRects[i],"x3",itemTextStyle);
						GUI.Label(lianyao3NumRects[i],"x2",itemTextStyle);
						break;
					case 3:
						GUI.DrawTexture(itemKuang2Rects[i],itemKuang2);
						GUI.DrawTexture(lianyao1Rects[i],mohuangcao);
						GUI.DrawTexture(cheng1Rects[i],cheng);
						GUI.DrawTexture(lianyao2Rects[i],mochen);
						GUI.DrawTexture(cheng2Rects[i],cheng);
						GUI.DrawTexture(lianyao3Rects[i],hongyaoshi);
						GUI.DrawTexture(cheng3Rects[i],dengyu);
						GUI.DrawTexture(lianyao4Rects[i],kangxing);
						GUI.Label(lianyaoDetailRects[i],lianyaoDetailTexts[i],lianyaoDetailStyle);
						// 2 Mohuangcao, 3 Mochen and 2 Hongyaoshi make one Kangxingyaoji.
						if(GameData.GetInt(GameKey.Mohuangcao.ToString()) >= 2 &&
						   GameData.GetInt(GameKey.Mochen.ToString()) >= 3&&
						   GameData.GetInt(GameKey.Hongyaoshi.ToString()) >= 2)
						{
							if(GUI.Button(hechengBtnRects[i],string.Empty,hechengStyle)&&isHit)
							{
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Mohuangcao.ToString(),2);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Mochen.ToString(),3);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Hongyaoshi.ToString(),2);
								//剂量为0，并且不在列表里面
								if(GameData.GetInt(GameKey.Kangxingyaoji.ToString()) == 0 &&
								   !itemNameList.Contains(GameKey.Kangxingyaoji.ToString()))
								{
									itemNameList.Add(GameKey.Kangxingyaoji.ToString());
								}
								ComponentFactory.taskSystem.AddCollection(GameKey.Kangxingyaoji.ToString(),1);
							}
						}else
						{
							GUI.DrawTexture(hechengBtnRects[i],hechengnoBtn);
						}
						GUI.Label(lianyao1NumRects[i],"x2",itemTextStyle);
						GUI.Label(lianyao2NumRects[i],"x3",itemTextStyle);
						GUI.Label(lianyao3NumRects[i],"x2",itemTextStyle);
						break;
					}
					
				}
				
			}
			else//显示属性界面
			{
				
				// Property panel: each of the four rows shows a five-slot progress bar, the
				// percentage, the potion and count an upgrade costs, and an upgrade button.
				for(int i = 0; i < itemKuang2Rects.Length; i++)
				{
					GUI.DrawTexture(itemKuang2Rects[i],itemKuang2);
					GUI.Label(rolepropertyTextRects[i],rolepropertyTexts[i],rolepropertyStyle);
					// All five slots are first drawn empty, and the filled texture is then drawn
					// over the first few.
					for(int j = 0; j < 5; j++)
					{
						GUI.DrawTexture(itemprogressRects[j,i],ex_bg);
					}
					switch(i)
					{
					case 0:
						// The number of filled slots is progress divided by the step, using
						// integer division, so it rounds down; for example, progress 50 with a
						// step of 20 fills 2 slots. The quotient has to stay within 5, the number
						// of slots in itemprogressRects.
						for(int j = 0; j < GameData.GetInt(GameKey.XingyunProgress.ToString())/Config.addxingyun; j++)
						{
							GUI.DrawTexture(itemprogressRects[j,i],ex_bg1);
						}
						// The stored progress value itself is printed with a percent sign.
						GUI.Label(biliRects[i],GameData.GetInt(GameKey.XingyunProgress.ToString())+"%",biliStyle);
						// The XingyunBili ratio defaults to 1.0 when unset and falls by 0.1 per
						// upgrade. Upgrades stay available while it is above 0.5 and the player
						// holds at least Config.xingyunCount of the potion.
						float addxingyunbili = GameData.GetFloat(GameKey.XingyunBili.ToString(),1.0f);
						if(GameData.GetInt(GameKey.Xingyunyaoji.ToString()) >= Config.xingyunCount&&
						   addxingyunbili > 0.5f)
						{
							if(GUI.Button(upRects[i],string.Empty,upStyle)&&isHit &&
							   addxingyunbili > 0.5f)
							{
								// An upgrade adds Config.addxingyun progress, spends
								// Config.xingyunCount potions and stores the lowered ratio. Traced
								// from the default, the ratio goes 1.0, 0.9, 0.8, 0.7, 0.6 and
								// then nominally 0.5, after which the test above fails and the
								// grey button is shown.
								ComponentFactory.taskSystem.AddProgress(GameKey.XingyunProgress,Config.addxingyun);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Xingyunyaoji.ToString(),Config.xingyunCount);
								addxingyunbili-= 0.1f;
								GameData.SetFloat(GameKey.XingyunBili.ToString(),addxingyunbili);
								GameData.Flush();
							}
						}else
						{
							// When the potion count or the ratio bound stops the upgrade, the grey
							// texture stands in for the button and cannot be clicked.
							GUI.DrawTexture(upRects[i],upGrayBtn);
						}
						GUI.DrawTexture(rolepropertyIconRects[i],minjieyaoshui); 
						// The cost label shows Config.xingyunCount, the same value the upgrade
						// tests and spends.
						GUI.Label(rolepropertyCountRects[i],"x"+Config.xingyunCount,biliStyle);
						break;
					case 1:
						for(int j = 0; j < GameData.GetInt(GameKey.LianjinProgress.ToString())/Config.addlianjin; j++)
						{
							GUI.DrawTexture(itemprogressRects[j,i],ex_bg1);
						}
						GUI.Label(biliRects[i],GameData.GetInt(GameKey.LianjinProgress.ToString())+"%",biliStyle);
						// The LianjinBili ratio moves the other way. It defaults to 1 and rises by
						// 0.1 per upgrade while it is below 1.5, so five upgrades nominally take
						// it from 1.0 to 1.5.
						float addlianjinbili = GameData.GetFloat(GameKey.LianjinBili.ToString(),1f);
						if(GameData.GetInt(GameKey.Lianjinyaoji.ToString()) >= Config.lianjinCount&&
						   addlianjinbili < 1.5f)
						{
							if(GUI.Button(upRects[i],string.Empty,upStyle)&&isHit&&
							   addlianjinbili < 1.5f )
							{
								ComponentFactory.taskSystem.AddProgress(GameKey.LianjinProgress,Config.addlianjin);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Lianjinyaoji.ToString(),Config.lianjinCount);
								addlianjinbili+=0.1f;
								GameData.SetFloat(GameKey.LianjinBili.ToString(),addlianjinbili);
								GameData.Flush();
							}
						}else
						{
							GUI.DrawTexture(upRects[i],upGrayBtn);
						}
						GUI.DrawTexture(rolepropertyIconRects[i],lianjin);
						GUI.Label(rolepropertyCountRects[i],"x"+Config.lianjinCount,biliStyle);
						break;
					case 2:
						for(int j = 0; j < GameData.GetInt(GameKey.KangxingProgress.ToString())/Config.addkangxing; j++)
						{
							GUI.DrawTexture(itemprogressRects[j,i],ex_bg1);
						}
						GUI.Label(biliRects[i],GameData.GetInt(GameKey.KangxingProgress.ToString())+"%",biliStyle);
						
						// The ratio key is GameKey.kangxingBili, with a lower-case k. Like the
						// Xingyun row, it falls from 1 by 0.1 while it is above 0.5.
						float addkangxingbili = GameData.GetFloat(GameKey.kangxingBili.ToString(),1f);
						if(GameData.GetInt(GameKey.Kangxingyaoji.ToString()) >= Config.kangxingCount&&
						   addkangxingbili > 0.5f)
						{
							if(GUI.Button(upRects[i],string.Empty,upStyle) &&isHit &&
							   addkangxingbili > 0.5f)
							{
								ComponentFactory.taskSystem.AddProgress(GameKey.KangxingProgress,Config.addkangxing);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Kangxingyaoji.ToString(),Config.kangxingCount);
								addkangxingbili-=0.1f;
								GameData.SetFloat(GameKey.kangxingBili.ToString(),addkangxingbili);
								GameData.Flush();
							}
						}else
						{
							GUI.DrawTexture(upRects[i],upGrayBtn);
						}
						GUI.DrawTexture(rolepropertyIconRects[i],kangxing);
						GUI.Label(rolepropertyCountRects[i],"x"+Config.kangxingCount,biliStyle);
						break;
					case 3:
						for(int j = 0; j < GameData.GetInt(GameKey.JingshenProgress.ToString())/Config.addjingshen; j++)
						{
							GUI.DrawTexture(itemprogressRects[j,i],ex_bg1);
						}
						GUI.Label(biliRects[i],GameData.GetInt(GameKey.JingshenProgress.ToString())+"%",biliStyle);
						// JingshenBili rises from 1 by 0.1 while it is below 1.5, like the Lianjin
						// row.
						float addjingshenbili = GameData.GetFloat(GameKey.JingshenBili.ToString(),1f);
						if(GameData.GetInt(GameKey.Jingshenyaoji.ToString()) >= Config.jingshenCount&&
						   addjingshenbili < 1.5f)
						{
							if(GUI.Button(upRects[i],string.Empty,upStyle)&&isHit&&addjingshenbili < 1.5f)
							{
								ComponentFactory.taskSystem.AddProgress(GameKey.JingshenProgress,Config.addjingshen);
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Jingshenyaoji.ToString(),Config.jingshenCount);
								addjingshenbili+=0.1f;
								GameData.SetFloat(GameKey.JingshenBili.ToString(),addjingshenbili);
								GameData.Flush();
							}
						}else
						{
							GUI.DrawTexture(upRects[i],upGrayBtn);
						}
						GUI.DrawTexture(rolepropertyIconRects[i],jingshen);
						GUI.Label(rolepropertyCountRects[i],"x"+Config.jingshenCount,biliStyle);
						break;
					}
					
				}
			}
			// The dialog is drawn last so that it covers both panels. Its buttons do not test
			// isHit, because isHit is false for as long as the dialog is open.
			if(isDialog)//显示出售弹出框
			{
				GUI.DrawTexture(dialogBgRect,dialogBg);
				// The four potions and the full key are the sellable items: they get OK and cancel
				// buttons plus the quantity row. Every other item gets a single centred close
				// button.
				if(currentKey.Equals(GameKey.Xingyunyaoji.ToString())
				   ||currentKey.Equals(GameKey.Lianjinyaoji.ToString())
				   ||currentKey.Equals(GameKey.Jingshenyaoji.ToString())
				   ||currentKey.Equals(GameKey.Kangxingyaoji.ToString())
				   ||currentKey.Equals(GameKey.KeyFull.ToString()))
				{
					// Selling parses yaojiNum, checks the stock and pays the item's Config
					// per-unit price times the quantity. On success the dialog closes; otherwise
					// it stays open and starts the 3-second hint.
					if(GUI.Button(dialogOkRect,string.Empty,dialogOkStyle))
					{
						if(currentKey.Equals(GameKey.Xingyunyaoji.ToString()))
						{
							GUI.DrawTexture(dialogIconRect,minjieyaoshui);
							// A quantity of "0" passes the digit check and is not clamped, and it
							// passes the stock test. OK then sells nothing, adds 0 gold and closes
							// the dialog.
							int number = int.Parse(yaojiNum);
							if(GameData.GetInt(GameKey.Xingyunyaoji.ToString()) >= number)
							{
								// For example, selling 4 at a per-unit price of 50 reduces the
								// stock by 4 and adds 200 gold.
								int price = Config.minjiePrice*number;
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Xingyunyaoji.ToString(),number);
								ComponentFactory.taskSystem.AddGold(price);
								isDialog = false;
							}else
							{
								// Time.time is recorded so the hint near the end of the dialog
								// branch knows when its 3 seconds started; a second failed click
								// restarts the period.
								isNotEnough = true;gameTime = Time.time;
							}
						}else if(currentKey.Equals(GameKey.Lianjinyaoji.ToString()))
						{
							GUI.DrawTexture(dialogIconRect,lianjin);
							int number = int.Parse(yaojiNum);
							if(GameData.GetInt(GameKey.Lianjinyaoji.ToString()) >= number)
							{
								int price = Config.lianjinPrice*number;
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Lianjinyaoji.ToString(),number);
								ComponentFactory.taskSystem.AddGold(price);
								isDialog = false;
							}else
							{
								isNotEnough = true;gameTime = Time.time;
							}
						}else if(currentKey.Equals(GameKey.Jingshenyaoji.ToString()))
						{
							GUI.DrawTexture(dialogIconRect,jingshen);
							int number = int.Parse(yaojiNum);
							if(GameData.GetInt(GameKey.Jingshenyaoji.ToString()) >= number)
							{
								int price = Config.jingshenPrice*number;
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Jingshenyaoji.ToString(),number);
								ComponentFactory.taskSystem.AddGold(price);
								isDialog = false;
							}else
							{
								isNotEnough = true;gameTime = Time.time;
							}
						}else if(currentKey.Equals(GameKey.Kangxingyaoji.ToString()))
						{
							GUI.DrawTexture(dialogIconRect,kangxing);
							int number = int.Parse(yaojiNum);
							if(GameData.GetInt(GameKey.Kangxingyaoji.ToString()) >= number)
							{
								int price = Config.kangxingPrice*number;
								ComponentFactory.taskSystem.ReduceCollection(GameKey.Kangxingyaoji.ToString(),number);
								ComponentFactory.taskSystem.AddGold(price);
								isDialog = false;
							}else
							{
								isNotEnough = true;gameTime = Time.time;
							}
						}else if(currentKey.Equals(GameKey.KeyFull.ToString()))
						{
							GUI.DrawTexture(dialogIconRect,keyFull);
							int number = int.Parse(yaojiNum);
							if(GameData.GetInt(GameKey.KeyFull.ToString()) >= number)
							{
								int price = Config.keyfullPrice*number;
								ComponentFactory.taskSystem.ReduceCollection(GameKey.KeyFull.ToString(),number);
								ComponentFactory.taskSystem.AddGold(price);
								isDialog = false;
							}else
							{
								isNotEnough = true;gameTime = Time.time;
							}
						}else
						{
							isDialog = false;
						}
						// isHit is restored only when the dialog closed; a failed sale keeps it open
						// and the background blocked.
						isHit = !isDialog;
						
						
					}
					// Cancel closes the dialog and restores isHit without changing any stock.
					if(GUI.Button (dialogNoRect,string.Empty,dialogNoStyle))
					{
						isDialog = false;
						isHit = true;
					}
				}else
				{
					// For non-sellable items, this centred button is the only way out of the
					// dialog.
					if(GUI.Button (dialogNo2Rect,string.Empty,dialogNoStyle))
					{
						isDialog = false;isHit = true;
					}
				}
				// The lookup expects currentKey to be in detailDic. InitDetail registers all 22
				// keys that the grid checks in OnGUI, so every key a grid click can set has a
				// text.
				string detailText = detailDic[currentKey];
				// Texts longer than 20 characters use the left-aligned wrapping style in the wider
				// rect, and shorter ones are centred. For example, "确认出售幸运药剂？" has 9 characters
				// and is centred.
				if(detailText.Length>20)
				{
					GUI.Label (dialogtextRect,detailText,dialogTextStyle);
				}else
				{
					GUI.Label (dialogtext2Rect,detailText,dialogText2Style);
				}
				// The box is sanitised before it is drawn. Any text that is not all digits,
				// including an empty box, goes back to "1". Values above 99 (three digits or more
				// after leading zeros) are clamped to "99".
				// For example, "abc" becomes "1" and "250" becomes "99".
				if(!Regex.IsMatch(yaojiNum,"^[0-9]+$"))
				{
					yaojiNum = "1";
				}else if(yaojiNum.TrimStart('0').Length> 2)
				{
					yaojiNum = "99";
				}
				// Each sellable key draws the same row: icon × quantity = gold total. Only the
				// icon and the Config price differ between the branches.
				if(currentKey.Equals(GameKey.Xingyunyaoji.ToString()))
				{
					GUI.DrawTexture(dialogIconRect,minjieyaoshui);
					GUI.DrawTexture(dialogChengRect,cheng);
					// TextField returns the edited text for the current event, and it is stored
					// straight back; the sanitising step above applies to it on later events.
					yaojiNum = GUI.TextField(dialogNumRect,yaojiNum,dialogNumStyle);
					GUI.DrawTexture(dialogDengyuRect,dengyu);
					GUI.DrawTexture(goldRect,gold);
					// An empty box shows a total of 0.
					if(yaojiNum == null || yaojiNum.Equals(string.Empty))
					{
						GUI.Label(dialogTotalRect,"0",dialogNum2Style);
					}else if(Regex.IsMatch(yaojiNum,"^0*[0-9]{1,9}$"))
					{
						GUI.Label(dialogTotalRect,(int.Parse(yaojiNum)*Config.minjiePrice).ToString(),dialogNum2Style);
					}
					
				}else if(currentKey.Equals(GameKey.Lianjinyaoji.ToString()))
				{
					GUI.DrawTexture(dialogIconRect,lianjin);
					GUI.DrawTexture(dialogChengRect,cheng);
					yaojiNum = GUI.TextField(dialogNumRect,yaojiNum,dialogNumStyle);
					GUI.DrawTexture(dialogDengyuRect,dengyu);
					GUI.DrawTexture(goldRect,gold);
					if(yaojiNum == null || yaojiNum.Equals(string.Empty))
					{
						GUI.Label(dialogTotalRect,"0",dialogNum2Style);
					}else if(Regex.IsMatch(yaojiNum,"^0*[0-9]{1,9}$"))
					{
						GUI.Label(dialogTotalRect,(int.Parse(yaojiNum)*Config.lianjinPrice).ToString(),dialogNum2Style);
						
					}
				}else if(currentKey.Equals(GameKey.Jingshenyaoji.ToString()))
				{
					GUI.DrawTexture(dialogIconRect,jingshen);
					GUI.DrawTexture(dialogChengRect,cheng);
					yaojiNum = GUI.TextField(dialogNumRect,yaojiNum,dialogNumStyle);
					GUI.DrawTexture(dialogDengyuRect,dengyu);
					GUI.DrawTexture(goldRect,gold);
					if(yaojiNum == null || yaojiNum.Equals(string.Empty))
					{
						GUI.Label(dialogTotalRect,"0",dialogNum2Style);
					}else if(Regex.IsMatch(yaojiNum,"^0*[0-9]{1,9}$"))
					{
						GUI.Label(dialogTotalRect,(int.Parse(yaojiNum)*Config.jingshenPrice).ToString(),dialogNum2Style);
					}
				}else if(currentKey.Equals(GameKey.Kangxingyaoji.ToString()))
				{
					GUI.DrawTexture(dialogIconRect,kangxing);
					GUI.DrawTexture(dialogChengRect,cheng);
					yaojiNum = GUI.TextField(dialogNumRect,yaojiNum,dialogNumStyle);
					GUI.DrawTexture(dialogDengyuRect,dengyu);
					GUI.DrawTexture(goldRect,gold);
					if(yaojiNum == null || yaojiNum.Equals(string.Empty))
					{
						GUI.Label(dialogTotalRect,"0",dialogNum2Style);
					}else if(Regex.IsMatch(yaojiNum,"^0*[0-9]{1,9}$"))
					{
						GUI.Label(dialogTotalRect,(int.Parse(yaojiNum)*Config.kangxingPrice).ToString(),dialogNum2Style);
					}
				}else if(currentKey.Equals(GameKey.KeyFull.ToString()))
				{
					GUI.DrawTexture(dialogIconRect,keyFull);
					GUI.DrawTexture(dialogChengRect,cheng);
					yaojiNum = GUI.TextField(dialogNumRect,yaojiNum,dialogNumStyle);
					GUI.DrawTexture(dialogDengyuRect,dengyu);
					GUI.DrawTexture(goldRect,gold);
					if(yaojiNum == null || yaojiNum.Equals(string.Empty))
					{
						GUI.Label(dialogTotalRect,"0",dialogNum2Style);
					}else if(Regex.IsMatch(yaojiNum,"^0*[0-9]{1,9}$"))
					{
						GUI.Label(dialogTotalRect,(int.Parse(yaojiNum)*Config.keyfullPrice).ToString(),dialogNum2Style);
					}
				}
				// isNotEnough is cleared only here, inside the dialog branch. The hint shows while
				// less than 3 seconds have passed since the failure. If the dialog is closed and
				// another opened within that time, the rest of the hint appears there too.
				if(isNotEnough)
				{
					if(Time.time - gameTime < 3f)
					{
						GUI.Label (dialoghintRect,"药剂数量不足，出售失败！",dialogHintStyle);
					}else
					{
						isNotEnough = false;
					}
					
				}
				
			}
		}else
		{
			// Leaving the storage mode sets isFirst, so the next entry rebuilds the item list,
			// descriptions, rects and styles, picking up stock changes and any new screen size.
			isFirst = true;
		}
	}

	/// <summary>
	/// 加载图片资源，设置字体大小.
	/// </summary>
	void LoadStorageResource()
	{
		//初始化道具介绍
		InitDetail ();
		// Clearing first keeps repeat visits from duplicating keys. The list is then refilled in
		// the fixed order below, which sets the grid order.
		itemNameList.Clear ();
		// GUIConfig.GetGUIConfig runs before the layout code, which multiplies every size by
		// GUIConfig.scaleX.
		GUIConfig.GetGUIConfig();
		// Only items with a stock above zero are listed. Potions crafted later during the visit
		// are appended at the end by the crafting code.
		if(GameData.GetInt(ItemType.Potence.ToString()) > 0)
		{
			itemNameList.Add(ItemType.Potence.ToString());
		}
		if(GameData.GetInt(ItemType.Transparent.ToString()) > 0)
		{
			itemNameList.Add(ItemType.Transparent.ToString());
		}
		if(GameData.GetInt(ItemType.Freeze.ToString()) > 0)
		{
			itemNameList.Add(ItemType.Freeze.ToString());
		}
		if(GameData.GetInt(ItemType.ArcaneExplosion.ToString()) > 0)
		{
			itemNameList.Add(ItemType.ArcaneExplosion.ToString());
		}
		if(GameData.GetInt(ItemType.Arcane.ToString()) > 0)
		{
			itemNameList.Add(ItemType.Arcane.ToString());
		}
		if(GameData.GetInt(ItemType.Fire.ToString()) > 0)
		{
			itemNameList.Add(ItemType.Fire.ToString());
		}
		if(GameData.GetInt(GameKey.KeyBlue.ToString())> 0)
		{
			itemNameList.Add(GameKey.KeyBlue.ToString());
		}
		if(GameData.GetInt(GameKey.KeyPurple.ToString())> 0)
		{
			itemNameList.Add(GameKey.KeyPurple.ToString());
		}
		if(GameData.GetInt(GameKey.KeyRed.ToString())> 0)
		{
			itemNameList.Add(GameKey.KeyRed.ToString());
		}
		if(GameData.GetInt(GameKey.KeyWhite.ToString()) > 0)
		{
			itemNameList.Add(GameKey.KeyWhite.ToString());
		}
		if(GameData.GetInt(GameKey.KeyFull.ToString()) > 0)
		{
			itemNameList.Add(GameKey.KeyFull.ToString());
		}
		if(GameData.GetInt(GameKey.Bingjicao.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Bingjicao.ToString());
		}
		if(GameData.GetInt(GameKey.Hongyaoshi.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Hongyaoshi.ToString());
		}
		if(GameData.GetInt(GameKey.Mochen.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Mochen.ToString());
		}
		if(GameData.GetInt(GameKey.Mohuangcao.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Mohuangcao.ToString());
		}
		if(GameData.GetInt(GameKey.Tianxiangyulu.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Tianxiangyulu.ToString());
		}
		if(GameData.GetInt(GameKey.Xingchenzhixie.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Xingchenzhixie.ToString());
		}
		if(GameData.GetInt(GameKey.Xukongsuipian.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Xukongsuipian.ToString());
		}
		if(GameData.GetInt(GameKey.Xingyunyaoji.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Xingyunyaoji.ToString());
		}
		if(GameData.GetInt(GameKey.Lianjinyaoji.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Lianjinyaoji.ToString());
		}
		if(GameData.GetInt(GameKey.Jingshenyaoji.ToString()) > 0)
		{
			itemNameList.Add(GameKey.Jingshenyaoji.ToString());
		}
		if(GameData.GetInt(GameKey.Kangxingyaoji.ToString())> 0)
		{
			itemNameList.Add(GameKey.Kangxingyaoji.ToString());
		}
		// All rect arrays are reallocated on each entry: a 5×5 grid, four rows for the right-hand
		// panel and a 5×4 table of progress slots.
		iconKuangRects = new Rect[5,5];
		itemTextRects = new Rect[5,5];
		itemKuang2Rects = new Rect[4];
		lianyao1Rects = new Rect[4];
		cheng1Rects = new Rect[4];
		lianyao2Rects = new Rect[4];
		cheng2Rects = new  Rect[4];
		lianyao3Rects = new  Rect[4];
		cheng3Rects = new Rect[4];
		lianyao4Rects = new Rect[4];
		lianyaoDetailRects = new Rect[4];
		lianyaoDetailTexts = new string[4];
		rolepropertyTextRects = new Rect[4];

		itemprogressRects = new Rect[5,4];
		progressRects = new Rect[4];
		biliRects = new Rect [4];
		upRects = new Rect [4];
		rolepropertyIconRects = new Rect [4];
		rolepropertyCountRects = new Rect [4];
		hechengBtnRects = new Rect[4];

		lianyao1NumRects = new Rect[4];
		lianyao2NumRects = new Rect[4];
		lianyao3NumRects = new Rect[4];



		// Each texture loads only while its field is null. Resources.Load followed by "as
		// Texture2D" yields null when the asset is missing or is not a texture, and such a field
		// is tried again on the next entry.
		if(storageBg == null)
		{
			storageBg = Resources.Load("Textures/Storage/beibao_bg") as Texture2D;
		}
		
		if(storageKuang == null)
		{
			storageKuang = Resources.Load("Textures/Storage/beibao_kuang") as Texture2D;
		}
		if(beibaoTitle == null)
		{
			beibaoTitle= Resources.Load("Textures/Storage/top_beibao") as Texture2D;
		}
		
		if(homePageBtn == null)
		{
			homePageBtn= Resources.Load("Textures/Storage/home") as Texture2D;
		}
		if(homePagePressBtn == null)
		{
			homePagePressBtn= Resources.Load("Textures/Storage/homepress") as Texture2D;
		}
		if(lianyaoBtn == null)
		{
			lianyaoBtn= Resources.Load("Textures/Storage/top_btn_lianyao") as Texture2D;
		}
		if(lianyaoPressBtn == null)
		{
			lianyaoPressBtn= Resources.Load("Textures/Storage/top_btn_lianyao_on") as Texture2D;
		}
		if(rolepropertyBtn == null)
		{
			rolepropertyBtn= Resources.Load("Textures/Storage/top_btn_renwu") as Texture2D;
		}
		if(rolepropertyPressBtn == null)
		{
			rolepropertyPressBtn= Resources.Load("Textures/Storage/top_btn_renwu_on") as Texture2D;
		}
		if(iconKuang == null)
		{
			iconKuang= Resources.Load("Textures/Storage/icon_kuang") as Texture2D;
		}
		if(item1 == null )
		{
			item1= Resources.Load("Textures/Storage/j1_b") as Texture2D;
		}
		if(item2 == null )
		{
			item2 = Resources.Load("Textures/Storage/j2_b") as Texture2D;
		}
		if(item3 == null )
		{
			item3= Resources.Load("Textures/Storage/j3_b") as Texture2D;
		}
		if(item4 == null )
		{
			item4= Resources.Load("Textures/Storage/j4_b") as Texture2D;
		}
		if(item5 == null )
		{
			item5= Resources.Load("Textures/Storage/j5_b") as Texture2D;
		}
		if(item6 == null )
		{
			item6= Resources.Load("Textures/Storage/j6_b") as Texture2D;
		}
		if(itemKuang2== null )
		{
			itemKuang2= Resources.Load("Textures/Storage/beibao_kuang2") as Texture2D;
		}
		if(cheng== null )
		{
			cheng= Resources.Load("Textures/Storage/dec_x") as Texture2D;
		}
		if(dengyu== null )
		{
			dengyu= Resources.Load("Textures/Storage/dec_dengyu") as Texture2D;
		}
		if(ex_bg== null )
		{
			ex_bg= Resources.Load("Textures/Storage/ex_bg") as Texture2D;
		}
		if(ex_bg1== null )
		{
			ex_bg1= Resources.Load("Textures/Storage/ex_bg1") as Texture2D;
		}
		if(upBtn == null)
		{
			upBtn = Resources.Load("Textures/Storage/btn_tisheng") as Texture2D;
		}
		if(upPressBtn == null)
		{
			upPressBtn = Resources.Load("Textures/Storage/btn_tisheng_on") as Texture2D;
		}
		if(keywhite == null )
		{
			keywhite= Resources.Load("Textures/Storage/baiyaoshisuipian") as Texture2D;
		}
		if(keyBlue == null )
		{
			keyBlue= Resources.Load("Textures/Storage/lanyaoshisuipian") as Texture2D;
		}
		if(keyRed == null )
		{
			keyRed= Resources.Load("Textures/Storage/hongyaoshisuipian") as Texture2D;
		}
		if(keyPurple == null )
		{
			keyPurple= Resources.Load("Textures/Storage/zigyaoshisuipian") as Texture2D;
		}
		if(keyFull == null)
		{
			keyFull = Resources.Load("Textures/Storage/jinyaoshi") as Texture2D;
		}
		if(bingjicao == null )
		{
			bingjicao= Resources.Load("Textures/Storage/bingjicao") as Texture2D;
		}
		if(hongyaoshi == null )
		{
			hongyaoshi= Resources.Load("Textures/Storage/hongyaoshi") as Texture2D;
		}
		if(mochen == null )
		{
			mochen= Resources.Load("Textures/Storage/mochen") as Texture2D;
		}
		if(mohuangcao == null )
		{
			mohuangcao= Resources.Load("Textures/Storage/mohuangcao") as Texture2D;
		}
		if(tianxiangyulu == null )
		{
			tianxiangyulu= Resources.Load("Textures/Storage/tianxiangyulu") as Texture2D;
		}
		if(xingchenzhixie == null )
		{
			xingchenzhixie= Resources.Load("Textures/Storage/xingchenzhixie") as Texture2D;
		}
		if(xukong == null )
		{
			xukong= Resources.Load("Textures/Storage/xukong") as Texture2D;
		}
		if(jingshen == null )
		{
			jingshen= Resources.Load("Textures/Storage/jingshen") as Texture2D;
		}
		if(kangxing== null)
		{
			kangxing = Resources.Load("Textures/Storage/kangxing") as Texture2D;
		}
		if(lianjin == null )
		{
			lianjin= Resources.Load("Textures/Storage/lianjin") as Texture2D;
		}
		if(minjieyaoshui == null )
		{
			minjieyaoshui= Resources.Load("Textures/Storage/minjieyaoshui") as Texture2D;
		}
		if(hechengBtn == null )
		{
			hechengBtn= Resources.Load("Textures/Storage/btn_hecheng") as Texture2D;
		}
		if(hechengPressBtn == null )
		{
			hechengPressBtn= Resources.Load("Textures/Storage/btn_hecheng_on") as Texture2D;
		}
		if(sellBtn == null )
		{
			sellBtn= Resources.Load("Textures/Storage/btn_sell") as Texture2D;
		}
		if(sellPressBtn == null)
		{
			sellPressBtn = Resources.Load("Textures/Storage/btn_sell_on") as Texture2D;
		}
		if(dialogBg == null )
		{
			dialogBg= Resources.Load("Textures/Storage/hite_bg") as Texture2D;
		}
		if(dialogBgOk == null )
		{
			dialogBgOk= Resources.Load("Textures/Storage/hite_btn_yes") as Texture2D;
		}
		if(dialogBgOkPress == null )
		{
			dialogBgOkPress= Resources.Load("Textures/Storage/hite_btn_yes_on") as Texture2D;
		}
		if(dialogBgNo == null)
		{
			dialogBgNo = Resources.Load("Textures/Storage/hite_btn_no") as Texture2D;
		}
		if(dialogBgNoPress == null)
		{
			dialogBgNoPress = Resources.Load("Textures/Storage/hite_btn_no_on") as Texture2D;
		}
		if(hechengnoBtn == null)
		{
			hechengnoBtn= Resources.Load("Textures/Storage/btn_hecheng_gray") as Texture2D;
		}
		if(gold == null)
		{
			gold = Resources.Load("Textures/Item/gold") as Texture2D;
		}
		if(dialogTextBg == null)
		{
			dialogTextBg = Resources.Load("Textures/Storage/hite_kuang") as Texture2D;
		}
		if(upGrayBtn == null)
		{
			upGrayBtn = Resources.Load("Textures/Storage/btn_tisheng_gray") as Texture2D;
		}
		//设置坐标点
		storageBgRect = new Rect(0,0,Screen.width,Screen.height);
		// The title is centred within the left half of the screen, at x = (Screen.width/2 -
		// width)/2. With a 1280-pixel screen and a scaled width of 300, x = (640 - 300)/2 = 170.
		// Heights are scaled by scaleX too, which keeps each texture's aspect ratio.
		beibaoTitleRect = new Rect((Screen.width/2-beibaoTitle.width*GUIConfig.scaleX)/2,0,beibaoTitle.width*GUIConfig.scaleX,beibaoTitle.height*GUIConfig.scaleX);
		// The left frame is centred the same way and starts right below the title.
		storageKuang1Rect = new Rect((Screen.width/2-storageKuang.width*GUIConfig.scaleX)/2,beibaoTitleRect.y+beibaoTitleRect.height,storageKuang.width*GUIConfig.scaleX,storageKuang.height*GUIConfig.scaleX);
		// The right frame is centred on the three-quarter line of the screen, at Screen.width*3/4
		// minus half its width.
		storageKuang2Rect = new Rect(Screen.width*3/4-storageKuang.width*GUIConfig.scaleX/2,beibaoTitleRect.y+beibaoTitleRect.height,storageKuang.width*GUIConfig.scaleX,storageKuang.height*GUIConfig.scaleX);
		homePageBtnRect = new Rect(10*GUIConfig.scaleX,10*GUIConfig.scaleX,homePageBtn.width*GUIConfig.scaleX,homePageBtn.height*GUIConfig.scaleX);
		// The two tabs sit on either side of that three-quarter line, each 10 scaled units from
		// it, along the title's top edge.
		lianyaoBtnRect = new Rect(Screen.width*3/4-lianyaoBtn.width*GUIConfig.scaleX-10*GUIConfig.scaleX,beibaoTitleRect.y,lianyaoBtn.width*GUIConfig.scaleX,lianyaoBtn.height*GUIConfig.scaleX);
		rolepropertyRect = new Rect(Screen.width*3/4+10*GUIConfig.scaleX,beibaoTitleRect.y,rolepropertyBtn.width*GUIConfig.scaleX,rolepropertyBtn.height*GUIConfig.scaleX);
		// The first grid cell is offset 20 and 42 scaled units into the left frame; the other 24
		// cells step from it by one cell size.
		iconKuangRect = new Rect(storageKuang1Rect.x+20*GUIConfig.scaleX,storageKuang1Rect.y+42*GUIConfig.scaleX,iconKuang.width*GUIConfig.scaleX,iconKuang.height*GUIConfig.scaleX);
		// Count labels are 50 by 50 boxes shifted 60 right and 70 down from the cell's corner.
		itemTextRect = new Rect(iconKuangRect.x+60*GUIConfig.scaleX,iconKuangRect.y+70*GUIConfig.scaleX,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
		// This is the first row frame of the right panel; the other three stack below it with no
		// gap.
		itemKuang2Rect = new Rect(storageKuang2Rect.x+27*GUIConfig.scaleX,storageKuang2Rect.y+37*GUIConfig.scaleX,itemKuang2.width*GUIConfig.scaleX,itemKuang2.height*GUIConfig.scaleX);
		rolepropertyTextRect = new Rect(itemKuang2Rect.x+15*GUIConfig.scaleX,itemKuang2Rect.y+5*GUIConfig.scaleX,300*GUIConfig.scaleX,50*GUIConfig.scaleX);
		// The dialog background is centred on the screen.
		dialogBgRect = new Rect((Screen.width - dialogBg.width*GUIConfig.scaleX)/2,(Screen.height - dialogBg.height*GUIConfig.scaleX)/2,dialogBg.width*GUIConfig.scaleX,dialogBg.height*GUIConfig.scaleX);
		// Cancel sits two button widths left of the screen centre, and OK starts one button width
		// right of it. Both are placed 1.1 button heights above the dialog's bottom edge.
		dialogNoRect = new Rect(Screen.width/2-dialogBgOk.width*GUIConfig.scaleX*2,dialogBgRect.y+dialogBgRect.height-dialogBgOk.height*GUIConfig.scaleX*1.1f,dialogBgOk.width*GUIConfig.scaleX,dialogBgOk.height*GUIConfig.scaleX);
		dialogOkRect = new Rect(Screen.width/2+dialogBgNo.width*GUIConfig.scaleX,dialogNoRect.y,dialogBgNo.width*GUIConfig.scaleX,dialogBgNo.height*GUIConfig.scaleX); 
		// Both description rects start 30 scaled units below the dialog top and span half its
		// height. The long-text rect is the dialog width minus 50 and centred, while the
		// short-text rect is offset as for a width minus 30.
		dialogtextRect = new Rect((Screen.width - (dialogBg.width-50)*GUIConfig.scaleX)/2,dialogBgRect.y+30*GUIConfig.scaleX,(dialogBg.width-50)*GUIConfig.scaleX,dialogBg.height*GUIConfig.scaleX*0.5f);
		dialogtext2Rect = new Rect((Screen.width - (dialogBg.width-30)*GUIConfig.scaleX)/2,dialogBgRect.y+30*GUIConfig.scaleX,(dialogBg.width-50)*GUIConfig.scaleX,dialogBg.height*GUIConfig.scaleX*0.5f);
		// The bingjicao texture sets the reference icon size for the dialog's quantity row, which
		// starts 2.2 icon widths left of the screen centre.
		dialogIconRect = new Rect(Screen.width/2-bingjicao.width*GUIConfig.scaleX*2.2f,Screen.height/2-30*GUIConfig.scaleX,bingjicao.width*GUIConfig.scaleX,bingjicao.height*GUIConfig.scaleX);
		// Each piece of the row after the icon follows the previous one with a small gap and is
		// centred on the icon's midline: y = icon.y + icon.height/2 - height/2.
		dialogChengRect = new Rect(dialogIconRect.x+dialogIconRect.width+20*GUIConfig.scaleX,dialogIconRect.y+dialogIconRect.height/2-cheng.height*GUIConfig.scaleX/2,cheng.width*GUIConfig.scaleX,cheng.height*GUIConfig.scaleX);
		dialogNumRect = new Rect(dialogChengRect.x+dialogChengRect.width+15*GUIConfig.scaleX,dialogIconRect.y+dialogIconRect.height/2-bingjicao.height*GUIConfig.scaleX/2,bingjicao.width*GUIConfig.scaleX,bingjicao.height*GUIConfig.scaleX*0.8f);
		// The failure hint is a 150 by 60 box, centred horizontally and 20 scaled units below the
		// dialog's top.
		dialoghintRect = new Rect(Screen.width/2-150*GUIConfig.scaleX/2,dialogBgRect.y+20*GUIConfig.scaleX,150*GUIConfig.scaleX,60*GUIConfig.scaleX);
		// The single close button for non-sellable items is centred horizontally on the same line
		// as cancel and OK.
		dialogNo2Rect = new Rect((Screen.width - dialogBgNo.width*GUIConfig.scaleX)/2,dialogNoRect.y,dialogBgNo.width*GUIConfig.scaleX,dialogBgNo.height*GUIConfig.scaleX);
		dialogDengyuRect = new Rect(dialogNumRect.x+dialogNumRect.width+5*GUIConfig.scaleX,dialogIconRect.y+dialogIconRect.height/2-dengyu.height*GUIConfig.scaleX/2,dengyu.width*GUIConfig.scaleX,dengyu.height*GUIConfig.scaleX);
		goldRect = new Rect(dialogDengyuRect.x+dialogDengyuRect.width+20*GUIConfig.scaleX,dialogIconRect.y+dialogIconRect.height/2-gold.height*GUIConfig.scaleX/2,gold.width*GUIConfig.scaleX,gold.height*GUIConfig.scaleX);
		dialogTotalRect = new Rect(goldRect.x+goldRect.width+20*GUIConfig.scaleX,dialogIconRect.y+dialogIconRect.height/2-60*GUIConfig.scaleX/2,60*GUIConfig.scaleX,60*GUIConfig.scaleX);
		// The caption order must match OnGUI's crafting cases: Xingyunyaoji, Lianjinyaoji,
		// Jingshenyaoji, Kangxingyaoji.
		lianyaoDetailTexts   = new string[]
		{
			"幸运药剂,降低道具的刷新时间。",
			"炼金药剂,额外增加获得的金币数。",
			"精神药剂,提升试炼模式魔法攻击力。",
			"抗性药剂,缩小受到陷阱影响的时间。"
		};
		rolepropertyTexts = new string[]{"降低道具的刷新时间","通关后获得金币的比例","缩小碰触陷阱受到影响的时间","魔法攻击力"};
		// Here row is the horizontal index and column the vertical one, each step being one cell
		// width or height. OnGUI's [column,row] reads therefore walk the grid row by row.
		for(int row = 0; row < 5; row++)
		{
			for(int column = 0; column < 5; column++)
			{
				iconKuangRects[row,column] = new Rect(iconKuangRect.x+iconKuangRect.width*row,iconKuangRect.y+iconKuangRect.height*column,iconKuangRect.width,iconKuangRect.height);
				itemTextRects[row,column] = new Rect(itemTextRect.x+iconKuangRect.width*row,itemTextRect.y+iconKuangRect.height*column,itemTextRect.width,itemTextRect.height);
			}
		}
		for(int i = 0; i < itemKuang2Rects.Length; i++)
		{
			// Row i of the right panel sits i frame heights below the first row.
			itemKuang2Rects[i] = new Rect(itemKuang2Rect.x,itemKuang2Rect.y+itemKuang2Rect.height*i,itemKuang2Rect.width,itemKuang2Rect.height);
			// Ingredient and result icons are 0.8 of a grid cell. They are chained left to right
			// with 10 scaled units between each icon and the × or = sign.
			lianyao1Rects[i] = new Rect(itemKuang2Rects[i].x+15*GUIConfig.scaleX,itemKuang2Rects[i].y+10*GUIConfig.scaleX,iconKuang.width*GUIConfig.scaleX*0.8f,iconKuang.height*GUIConfig.scaleX*0.8f);
			// Quantity badges are 30 by 30 boxes that overlap the icon's bottom-right corner by 20
			// and 30 scaled units.
			lianyao1NumRects[i] = new Rect(lianyao1Rects[i].x+lianyao1Rects[i].width-20*GUIConfig.scaleX,lianyao1Rects[i].y+lianyao1Rects[i].height-30*GUIConfig.scaleX,30*GUIConfig.scaleX,30*GUIConfig.scaleX);
			cheng1Rects[i] = new Rect(lianyao1Rects[i].x+lianyao1Rects[i].width+10*GUIConfig.scaleX,lianyao1Rects[i].y+lianyao1Rects[i].height/2-cheng.height*GUIConfig.scaleX/2,cheng.width*GUIConfig.scaleX,cheng.height*GUIConfig.scaleX);
			lianyao2Rects[i] = new Rect(cheng1Rects[i].x+cheng1Rects[i].width+10*GUIConfig.scaleX,lianyao1Rects[i].y,lianyao1Rects[i].width,lianyao1Rects[i].height);
			lianyao2NumRects[i] = new Rect(lianyao2Rects[i].x+lianyao2Rects[i].width-20*GUIConfig.scaleX,lianyao2Rects[i].y+lianyao2Rects[i].height-30*GUIConfig.scaleX,30*GUIConfig.scaleX,30*GUIConfig.scaleX);
			cheng2Rects[i] = new Rect(lianyao2Rects[i].x+lianyao2Rects[i].width+10*GUIConfig.scaleX,cheng1Rects[i].y,cheng1Rects[i].width,cheng1Rects[i].height);
			lianyao3Rects[i] = new Rect(cheng2Rects[i].x+cheng2Rects[i].width+10*GUIConfig.scaleX,lianyao2Rects[i].y,lianyao2Rects[i].width,lianyao2Rects[i].height);
			lianyao3NumRects[i] = new Rect(lianyao3Rects[i].x+lianyao3Rects[i].width-20*GUIConfig.scaleX,lianyao3Rects[i].y+lianyao3Rects[i].height-30*GUIConfig.scaleX,30*GUIConfig.scaleX,30*GUIConfig.scaleX);
			// The equals sign uses the cheng3Rects slot but takes its size from the dengyu
			// texture.
			cheng3Rects[i] = new Rect(lianyao3Rects[i].x+lianyao3Rects[i].width+10*GUIConfig.scaleX,lianyao3Rects[i].y+lianyao3Rects[i].height/2-dengyu.height*GUIConfig.scaleX/2,dengyu.width*GUIConfig.scaleX,dengyu.height*GUIConfig.scaleX);
			lianyao4Rects[i] = new Rect(cheng3Rects[i].x+cheng3Rects[i].width+10*GUIConfig.scaleX,lianyao3Rects[i].y,lianyao3Rects[i].width,lianyao3Rects[i].height);
			// The craft button hangs just below the result icon, shifted 20 scaled units to the
			// left.
			hechengBtnRects[i] = new Rect(lianyao4Rects[i].x-20*GUIConfig.scaleX,lianyao4Rects[i].y+lianyao4Rects[i].height-5*GUIConfig.scaleX,hechengBtn.width*GUIConfig.scaleX,hechengBtn.height*GUIConfig.scaleX);
			// The recipe caption runs under the row, starting from the first ingredient's left
			// edge.
			lianyaoDetailRects[i]=new Rect(lianyao1Rects[i].x,lianyao4Rects[i].y+lianyao4Rects[i].height-5*GUIConfig.scaleX,400*GUIConfig.scaleX,50*GUIConfig.scaleX);
			// The property caption sits 30 scaled units above the top edge of its row frame.
			rolepropertyTextRects[i] = new Rect(itemKuang2Rects[i].x+15*GUIConfig.scaleX,itemKuang2Rects[i].y-30*GUIConfig.scaleX,rolepropertyTextRect.width,rolepropertyRect.height);
			// The progress bar origin is placed 1.5 slot heights above the frame's bottom edge.
			progressRects[i] = new Rect(itemKuang2Rects[i].x+10*GUIConfig.scaleX,itemKuang2Rects[i].y+itemKuang2Rects[i].height-ex_bg.height*1.5f*GUIConfig.scaleX,ex_bg.width*GUIConfig.scaleX,ex_bg.height*GUIConfig.scaleX);
			// The percentage box is placed from the recipe layout's equals sign, one slot width to
			// its left, so it shares the crafting panel's columns.
			biliRects[i] = new Rect(cheng3Rects[i].x-ex_bg.width*GUIConfig.scaleX,cheng3Rects[i].y,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
			// The upgrade button is anchored to the frame's bottom-right corner, 20 and 10 scaled
			// units in.
			upRects[i] = new Rect(itemKuang2Rects[i].x+itemKuang2Rects[i].width-upBtn.width*GUIConfig.scaleX-20*GUIConfig.scaleX,itemKuang2Rects[i].y+itemKuang2Rects[i].height-10*GUIConfig.scaleX-upBtn.height*GUIConfig.scaleX,upBtn.width*GUIConfig.scaleX,upBtn.height*GUIConfig.scaleX);
			// The cost icon sits above the upgrade button at half a grid cell in size, with its
			// "xN" label to its right.
			rolepropertyIconRects[i] = new Rect(upRects[i].x,itemKuang2Rects[i].y+10*GUIConfig.scaleX,iconKuangRect.width*0.5f,iconKuangRect.height*0.5f);
			rolepropertyCountRects[i] = new Rect(rolepropertyIconRects[i].x+rolepropertyIconRects[i].width,rolepropertyIconRects[i].y+10*GUIConfig.scaleX,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
			
		}
		// Slot j of row i is placed j slot widths to the right of that row's bar origin.
		for(int j = 0; j < 5; j++)
		{
			for(int i = 0; i < 4; i++)
			{
				itemprogressRects[j,i] = new Rect(progressRects[i].x+progressRects[i].width*j,progressRects[i].y,progressRects[i].width,progressRects[i].height);
			}
		}
		
		//实例化GUIStyle
		homePageBtnStyle = new GUIStyle();
		// Normal and active backgrounds give the home button its pressed look; the button itself
		// is drawn with empty text.
		homePageBtnStyle.normal.background = homePageBtn;
		homePageBtnStyle.active.background = homePagePressBtn;

		itemTextStyle = new GUIStyle();
		itemTextStyle.normal.textColor = Color.white;
		itemTextStyle.alignment = TextAnchor.MiddleCenter;
		// Font sizes are the design size times scaleX, truncated to int; for example, 25 with a
		// scaleX of 0.5 becomes 12.
		itemTextStyle.fontSize = (int)(25*GUIConfig.scaleX);
		itemTextStyle.fontStyle = FontStyle.Bold;

		lianyaoDetailStyle = new GUIStyle();
		lianyaoDetailStyle.normal.textColor = new Color(1f,0.56f,0f);
		lianyaoDetailStyle.alignment = TextAnchor.MiddleLeft;
		lianyaoDetailStyle.fontSize = (int)(25*GUIConfig.scaleX);
		lianyaoDetailStyle.fontStyle = FontStyle.Bold;

		rolepropertyStyle = new GUIStyle();
		rolepropertyStyle.normal.textColor = new Color(1f,0.56f,0f);
		rolepropertyStyle.alignment = TextAnchor.MiddleLeft;
		rolepropertyStyle.fontSize = (int)(20*GUIConfig.scaleX);
		rolepropertyStyle.fontStyle = FontStyle.Bold;

		biliStyle = new GUIStyle();
		biliStyle.normal.textColor = Color.white;
		biliStyle.alignment = TextAnchor.MiddleCenter;
		biliStyle.fontSize = (int)(35*GUIConfig.scaleX);
		biliStyle.fontStyle = FontStyle.Bold;

		upStyle = new GUIStyle();
		upStyle.normal.background = upBtn;
		upStyle.active.background = upPressBtn;

		hechengStyle = new GUIStyle();
		hechengStyle.normal.background = hechengBtn;
		hechengStyle.active.background = hechengPressBtn;

		// sellBtnStyle is the overlay drawn over the sellable grid items.
		sellBtnStyle = new GUIStyle();
		sellBtnStyle.normal.background = sellBtn;
		sellBtnStyle.active.background = sellPressBtn;

		//出售弹出框
		dialogOkStyle = new GUIStyle();
		dialogOkStyle.normal.background = dialogBgOk;
		dialogOkStyle.active.background = dialogBgOkPress;
		
		dialogNoStyle = new GUIStyle();
		dialogNoStyle.normal.background = dialogBgNo;
		dialogNoStyle.active.background = dialogBgNoPress;
		
		dialogTextStyle = new GUIStyle();
		dialogTextStyle.normal.textColor = Color.black;
		dialogTextStyle.fontSize = (int)(30*GUIConfig.scaleX);
		dialogTextStyle.fontStyle = FontStyle.Bold;
		dialogTextStyle.alignment = TextAnchor.MiddleLeft;
		// Word wrap lets long descriptions break across lines inside dialogtextRect.
		dialogTextStyle.wordWrap = true;
		
		dialogText2Style = new GUIStyle();
		dialogText2Style.normal.textColor = Color.black;
		dialogText2Style.fontSize = (int)(30*GUIConfig.scaleX);
		dialogText2Style.fontStyle = FontStyle.Bold;
		dialogText2Style.alignment = TextAnchor.MiddleCenter;
		dialogText2Style.wordWrap = true;

		dialogNumStyle = new GUIStyle();
		dialogNumStyle.normal.textColor = Color.black;
		dialogNumStyle.fontSize = (int)(45*GUIConfig.scaleX);
		dialogNumStyle.fontStyle = FontStyle.Bold;
		dialogNumStyle.alignment = TextAnchor.MiddleCenter;
		// The quantity field uses the dialogTextBg texture as its box background.
		dialogNumStyle.normal.background = dialogTextBg;
		
		dialogNum2Style = new GUIStyle();
		dialogNum2Style.normal.textColor = Color.black;
		dialogNum2Style.fontSize = (int)(45*GUIConfig.scaleX);
		dialogNum2Style.fontStyle = FontStyle.Bold;
		dialogNum2Style.alignment = TextAnchor.MiddleCenter;

		dialogHintStyle = new GUIStyle();
		dialogHintStyle.normal.textColor = Color.red;
		dialogHintStyle.fontSize = (int)(30*GUIConfig.scaleX);
		dialogHintStyle.fontStyle = FontStyle.Bold;
		dialogHintStyle.alignment = TextAnchor.MiddleCenter;
	}
	/// <summary>
	/// 道具说明.
	/// </summary>
	void InitDetail()
	{
		// The dictionary is cleared first because LoadStorageResource calls this method on every
		// entry, and Dictionary.Add throws on a key that already exists.
		detailDic.Clear ();
		// The entries cover the six ItemType items, seven ingredients, four key fragments, the
		// full key and the four potions. Together these match the 22 keys the grid can select.
		detailDic.Add (ItemType.Arcane.ToString(),"单一的攻击法术，能够将怪物击毙。\n伤害30，只能杀死怪物。");
		detailDic.Add (ItemType.Potence.ToString(),"使用时力量倍增，能够推动障碍物一次，同时可以增强魔法伤害x1.2倍，可以更多方式，更快速的到达目的地。");
		detailDic.Add (ItemType.Transparent.ToString(),"使用时能够将身体变为透明，可以穿越石块和障碍物，达到事半功倍的效果，同时可以躲避魔法弹攻击。");
		detailDic.Add (ItemType.Freeze.ToString(),"命中后可以将怪物变成冰块，可以像石块一样推动，可以用来触动陷阱机关，一定时间后冰块自行解冻。\n伤害20，并且减速。");
		detailDic.Add (ItemType.Fire.ToString(),"强大的毁灭法术，不仅能够击毁障碍物和石块，还能够杀死怪物是不可多得的利器。\n伤害40。");
		detailDic.Add (ItemType.ArcaneExplosion.ToString(),"怪物克星，使用后召唤3个法术弹，随机攻击地图上的3个怪物，若得到力量符文的增益，则召唤的法术弹变为4个。\n伤害40。");
		detailDic.Add (GameKey.Bingjicao.ToString(),"一种稀有的药材，用于合成药剂。");
		detailDic.Add (GameKey.Hongyaoshi.ToString(),"一种稀有的矿石，用于合成药剂。");
		detailDic.Add (GameKey.Mochen.ToString(),"一种神秘的物质，用于合成药剂。");
		detailDic.Add (GameKey.Mohuangcao.ToString(),"一种稀有的药材，用于合成药剂。");
		detailDic.Add (GameKey.Tianxiangyulu.ToString(),"一种神秘的药水，用于合成药剂。");
		detailDic.Add (GameKey.Xingchenzhixie.ToString(),"一种诞生于宇宙的物质，用于合成药剂。");
		detailDic.Add (GameKey.Xukongsuipian.ToString(),"一种诞生于宇宙的物质，用于合成药剂。");

		detailDic.Add (GameKey.KeyBlue.ToString(),"蓝色魔法钥匙碎片，集齐四种碎片会自动合成一把魔法钥匙，魔法钥匙是用来开启血色试练的方法之一。");
		detailDic.Add (GameKey.KeyPurple.ToString(),"紫色魔法钥匙碎片，集齐四种碎片会自动合成一把魔法钥匙，魔法钥匙是用来开启血色试练的方法之一。");
		detailDic.Add (GameKey.KeyRed.ToString(),"红色魔法钥匙碎片，集齐四种碎片会自动合成一把魔法钥匙，魔法钥匙是用来开启血色试练的方法之一。");
		detailDic.Add (GameKey.KeyWhite.ToString(),"白色色魔法钥匙碎片，集齐四种碎片会自动合成一把魔法钥匙，魔法钥匙是用来开启血色试练的方法之一。");
		detailDic.Add (GameKey.KeyFull.ToString(),"魔法钥匙，是用来开启血色试练的方法之一。");

		// Potion entries hold a sale confirmation prompt instead of a description. Being under 20
		// characters, they are shown in the centred dialog style.
		detailDic.Add (GameKey.Xingyunyaoji.ToString(),"确认出售幸运药剂？");
		detailDic.Add (GameKey.Lianjinyaoji.ToString(),"确认出售炼金药剂？");
		detailDic.Add (GameKey.Jingshenyaoji.ToString(),"确认出售精神药剂？");
		detailDic.Add (GameKey.Kangxingyaoji.ToString(),"确认出售抗性药剂？");
	}
}
