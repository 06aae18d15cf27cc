/*
 * Draws a two-tab leaderboard screen with Unity's immediate-mode GUI while Config.currentMode is
 * GameMode.HighScore, and exchanges data with the hosting Android activity through
 * AndroidJavaObject calls. On the first OnGUI call in that mode it resets paging state, submits
 * both score kinds, asks the activity for a leaderboard page and the player's record, then loads
 * textures and builds the layout. Replies arrive as strings at the public methods GetScore,
 * GetUser and updateUserResult. They parse JSON into highScoreModelList and userInfoModel, which
 * later GUI calls draw. highMode, highIndex and userMode are the shared request parameters, and
 * the page counters move only when a leaderboard reply is parsed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;
using System.Text.RegularExpressions;

public class GUIHighScore : MonoBehaviour {
	private Texture2D highscoreBg;
	private Texture2D touxiang;
	private Texture2D nameBg;
	private Texture2D rankBg;
	private Texture2D designation;
	private Texture2D myRankBtn;
	private Texture2D myRankPressBtn;
	private Texture2D closeBtn;
	private Texture2D closePressBtn;
	private Texture2D chuangguanBtn;
	private Texture2D chuangguanPressBtn;
	private Texture2D shilianBtn;
	private Texture2D shilianPressBtn;
	private Texture2D high_dec_white;
	private Texture2D high_dec_gray;
	private Texture2D chuangguanColumn1;
	private Texture2D chuangguanColumn2;
	private Texture2D chuangguanColumn3;
	private Texture2D chuangguanColumn4;
	private Texture2D shilianColumn1;
	private Texture2D shilianColumn2;
	private Texture2D shilianColumn3;
	private Texture2D shilianColumn4;
	private Texture2D prevBtn;
	private Texture2D prevPressBtn;
	private Texture2D nextBtn;
	private Texture2D nextPressBtn;
	private Texture2D scoreBg;

	private Texture2D dialogBg;
	private Texture2D dialogTextBg;
	private Texture2D dialogSaveBtn;
	private Texture2D dialogSaveBtnPress;

	/// <summary>
	/// Header texture drawn in place of scoreBg in the player's strip while the trial tab is
	/// active.
	/// </summary>
	private Texture2D shaguaishu;
	
	private Rect highscoreBgRect;
	private Rect touxiangRect,nameBgRect,nameTextRect,rankBgRect,rankTextRect,designationRect,designationTextRect,myRankBtnRect,closeBtnRect;
	private Rect chuangguanBtnRect,shilianBtnRect,columnRect,chuangguanColumn1Rect,chuangguanColumn2Rect,chuangguanColumn3Rect,chuangguanColumn4Rect;
	private Rect shilianColumn1Rect,shilianColumn2Rect,shilianColumn3Rect,shilianColumn4Rect,shilianColumn5Rect,shilianColumn6Rect;
	private Rect prevBtnRect,nextBtnRect;
	private Rect chuangguanColumnValue1Rect,chuangguanColumnValue2Rect,chuangguanColumnValue3Rect,chuangguanColumnValue4Rect;
	private Rect xueseColumnValue1Rect,xueseColumnValue2Rect,xueseColumnValue3Rect,xueseColumnValue4Rect,xueseColumnValue5Rect,xueseColumnValue6Rect;
	private Rect scoreBgRect,scoreTextRect;

	private Rect dialogBgRect,dialogTitleRect,dialogUserNameRect,dialogSaveBtnRect,dialogCloseRect;

	private Rect[] columnRects;
	/// <summary>
	/// Vertical offsets, in scaled pixels, added to each value Rect's y for row i;
	/// LoadHighScoreResource fills it with ten entries, so for example row 3 sits 136*scaleY below
	/// row 0.
	/// </summary>
	private float[] itemDistances;

	private GUIStyle nameTextStyle,myRankStyle,closeBtnStyle,prevBtnStyle,nextBtnStyle,valueStyle;

	private GUIStyle dialogTextStyle,dialogUserNameStyle,dialogSaveBtnStyle;

	private UserInfoModel userInfoModel;
	/// <summary>
	/// Rows of the leaderboard page currently shown for whichever tab is active; JsonScorePaser
	/// clears and refills it on each parsed reply.
	/// </summary>
	private List<HightScoreModel> highScoreModelList=new List<HightScoreModel>();
	private List<HightScoreModel> xueseModelList=new List<HightScoreModel>();

	/// <summary>
	/// isFirst makes the OnGUI setup run once per visit: it is cleared after setup and set again by
	/// any OnGUI call outside HighScore mode. ischuangguan picks the tab: true for the level board,
	/// false for the trial board.
	/// </summary>
	private bool  isFirst=true,ischuangguan=true;
	/// <summary>
	/// isLoading hides the table between a GetScoreForAndroid request and the parse of its reply;
	/// isDialog marks the rename dialog as open, and the other buttons ignore clicks while it is
	/// set.
	/// </summary>
	private bool isLoading,isDialog;

	/// <summary>
	/// Request parameters sent to the activity: userMode and highMode choose board "0" or "1", and
	/// highIndex asks for the first page ("0"), the previous one ("1") or the next one ("2").
	/// </summary>
	private string userMode="0";
	private string highMode="0";
	private string highIndex="0";

	/// <summary>
	/// 1-based page numbers for each board, moved by JsonScorePaser after a reply to a "1" or "2"
	/// request; pageLength is the row count below which a later page hides its next button.
	/// </summary>
	private int chuangguanIndex=1;
	private int xueseIndex=1;
	private int pageLength=5;
	private int totalscore = 0;

	/// <summary>
	/// Text of the rename field; it is filled from each user reply and trimmed on each GUI call
	/// while the dialog is open.
	/// </summary>
	private string editName=string.Empty;

	void Start(){
		totalscore = GameData.GetInt (GameKey.Score.ToString());
	}
	/// <summary>
	/// Puts the screen back on the level tab at page 1 of both boards before the first requests of
	/// a visit; lists and userInfoModel from an earlier visit are left as they are. Reset is also
	/// the name of a Unity message the editor sends when the component is reset.
	/// </summary>
	void Reset(){
		ischuangguan = true;
		userMode = "0";
		highMode = "0";
		highIndex = "0";
		chuangguanIndex = 1;
		xueseIndex = 1;
	}
	/// <summary>
	/// Unity calls this for each GUI event, so the whole screen is rebuilt and every button is
	/// polled on every call; nothing is drawn outside HighScore mode.
	/// </summary>
	void OnGUI(){
		if (Config.currentMode == GameMode.HighScore) {
			if (isFirst) {
				// Setup order: paging state is reset before the requests so that they carry board
				// "0" and index "0". The score submissions go out before the leaderboard and user
				// requests. LoadHighScoreResource runs last, but still before any drawing below in
				// this same call.
				Reset();
				// Level board submission: the stored Score as the score, Config.TotalLevel as the
				// level, and "0" for deadTimes.
				SubmitHighscore(GameData.GetInt(GameKey.Score.ToString()).ToString(),"0",Config.TotalLevel.ToString(),"0");
				// Trial board submission: FormatScore's total as the score, with the boss count
				// and the monster count in the level and deadTimes slots.
				SubmitHighscore (FormatScore(), "1", GameData.GetInt (GameKey.ShaBossCount.ToString (), 0).ToString (), GameData.GetInt (GameKey.ShaguaiCount.ToString (), 0).ToString ());
				GetScoreForAndroid ();
				GetUserInfo ();
				LoadHighScoreResource ();
				isFirst = false;
			}
			GUI.DrawTexture (highscoreBgRect, highscoreBg);

			// The avatar image is a button that opens the rename dialog.
			if (GUI.Button (touxiangRect, touxiang,GUIStyle.none)) {
				if(!isDialog){
					isDialog=true;
				}
			}
			GUI.DrawTexture(nameBgRect,nameBg);
			GUI.DrawTexture(rankBgRect,rankBg);
			GUI.DrawTexture(designationRect,designation);
			
			// The score header in the player's strip follows the active tab.
			if(ischuangguan){
				GUI.DrawTexture(scoreBgRect,scoreBg);
			}else{
				GUI.DrawTexture(scoreBgRect,shaguaishu);
			}
			// The player strip appears only after a user reply has been parsed; killMonsterNum
			// must hold integer text, because int.Parse throws otherwise.
			if(userInfoModel!=null){
				GUI.Label (nameTextRect, userInfoModel.userName,nameTextStyle);
				GUI.Label (rankTextRect, userInfoModel.ranking,nameTextStyle);
				// On the level board the strip's last slot shows the score; on the trial board it
				// shows the monster count instead.
				if(highMode.Equals("0")){
					GUI.Label (designationTextRect,Config.Getachievement(int.Parse(userInfoModel.killMonsterNum)),nameTextStyle);	
					GUI.Label (scoreTextRect,userInfoModel.score,nameTextStyle);
				}else{
					GUI.Label (designationTextRect,Config.Getachievement(int.Parse(userInfoModel.killMonsterNum)),nameTextStyle);	
					GUI.Label (scoreTextRect,userInfoModel.killMonsterNum,nameTextStyle);
				}
			}
			
			// Leaving HighScore mode makes the next OnGUI call set isFirst, so the next visit
			// repeats setup and requests.
			if(GUI.Button(closeBtnRect,string.Empty,closeBtnStyle)){
				if(!isDialog){
					Config.currentMode=GameMode.HomePage;
				}
			}
			// The active tab is drawn as a pressed image, and only the other tab gets a live
			// button.
			if(ischuangguan){
				GUI.DrawTexture(chuangguanBtnRect,chuangguanPressBtn);
				if(GUI.Button(shilianBtnRect,shilianBtn,GUIStyle.none)){
					if(!isDialog){
						// Switching tabs sets highIndex to "0", so the reply reloads the first
						// page of the other board, and that board's page counter goes back to 1.
						ischuangguan=!ischuangguan;
						highMode="1";
						highIndex="0";
						xueseIndex=1;
						// userMode follows the tab so that the strip reloads the player's record
						// for the new board.
						userMode="1";
						GetUserInfo();
						GetScoreForAndroid();
					}
				}

				GUI.DrawTexture(chuangguanColumn1Rect,chuangguanColumn1);
				GUI.DrawTexture(chuangguanColumn2Rect,chuangguanColumn2);
				GUI.DrawTexture(chuangguanColumn3Rect,chuangguanColumn3);
				GUI.DrawTexture(chuangguanColumn4Rect,chuangguanColumn4);

				// Rows are drawn only when no reply is pending. Each value Rect keeps its column's
				// x and width and shifts down by itemDistances[i], which has ten entries, so a
				// page is expected to hold at most ten rows.
				if(!isLoading && highScoreModelList!=null && highScoreModelList.Count>0){
					for(int i=0;i<highScoreModelList.Count;i++){
						GUI.Label(new Rect(chuangguanColumnValue1Rect.x,chuangguanColumnValue1Rect.y+itemDistances[i],chuangguanColumnValue1Rect.width,chuangguanColumnValue1Rect.height),highScoreModelList[i].rank,valueStyle);
						GUI.Label(new Rect(chuangguanColumnValue2Rect.x,chuangguanColumnValue2Rect.y+itemDistances[i],chuangguanColumnValue2Rect.width,chuangguanColumnValue2Rect.height),highScoreModelList[i].playerName,valueStyle);
						GUI.Label(new Rect(chuangguanColumnValue3Rect.x,chuangguanColumnValue3Rect.y+itemDistances[i],chuangguanColumnValue3Rect.width,chuangguanColumnValue3Rect.height),highScoreModelList[i].score,valueStyle);
						GUI.Label(new Rect(chuangguanColumnValue4Rect.x,chuangguanColumnValue4Rect.y+itemDistances[i],chuangguanColumnValue4Rect.width,chuangguanColumnValue4Rect.height),highScoreModelList[i].level,valueStyle);
					}
				}
				
			}else{
				// Switching back to the level board mirrors the trial switch: first page of board
				// "0", counter back to 1, user record for board "0".
				if(GUI.Button(chuangguanBtnRect,chuangguanBtn,GUIStyle.none)){
					if(!isDialog){
						ischuangguan=!ischuangguan;
						highMode="0";
						highIndex="0";
						chuangguanIndex=1;
						userMode="0";
						GetUserInfo();
						GetScoreForAndroid();
					}
				}

				GUI.DrawTexture(shilianBtnRect,shilianPressBtn);
				// The trial headers reuse the rank and player textures for the first two columns,
				// then use the monster, boss and title textures.
				GUI.DrawTexture(shilianColumn1Rect,chuangguanColumn1);
				GUI.DrawTexture(shilianColumn2Rect,chuangguanColumn2);
				GUI.DrawTexture(shilianColumn3Rect,shilianColumn1);
				GUI.DrawTexture(shilianColumn4Rect,shilianColumn2);
				GUI.DrawTexture(shilianColumn5Rect,shilianColumn4);
				
				if(!isLoading && highScoreModelList!=null && highScoreModelList.Count>0){
					for(int i=0;i<highScoreModelList.Count;i++){
						GUI.Label(new Rect(xueseColumnValue1Rect.x,xueseColumnValue1Rect.y+itemDistances[i],xueseColumnValue1Rect.width,xueseColumnValue1Rect.height),highScoreModelList[i].rank,valueStyle);
						GUI.Label(new Rect(xueseColumnValue2Rect.x,xueseColumnValue2Rect.y+itemDistances[i],xueseColumnValue2Rect.width,xueseColumnValue2Rect.height),highScoreModelList[i].playerName,valueStyle);
						GUI.Label(new Rect(xueseColumnValue3Rect.x,xueseColumnValue3Rect.y+itemDistances[i],xueseColumnValue3Rect.width,xueseColumnValue3Rect.height),highScoreModelList[i].score,valueStyle);
						GUI.Label(new Rect(xueseColumnValue4Rect.x,xueseColumnValue4Rect.y+itemDistances[i],xueseColumnValue4Rect.width,xueseColumnValue4Rect.height),highScoreModelList[i].level,valueStyle);
						// The fifth trial column derives a title from the row's score through
						// Config.Getachievement, so each score must parse as an integer.
						GUI.Label(new Rect(xueseColumnValue5Rect.x,xueseColumnValue5Rect.y+itemDistances[i],xueseColumnValue5Rect.width,xueseColumnValue5Rect.height),Config.Getachievement(int.Parse(highScoreModelList[i].score)),valueStyle);
					}
				}
			}
			
			// Paging buttons: page 1 shows only next; a later page shows only previous when it
			// holds fewer than pageLength rows, and both otherwise. For example, page 3 with 3
			// rows shows only previous, while page 2 with 5 rows shows both. A click only sends
			// the request; the page counter changes when the reply is parsed.
			if(ischuangguan){
				if(chuangguanIndex==1){
					if(GUI.Button (nextBtnRect, string.Empty,nextBtnStyle)) {
						if(!isDialog){
							highMode="0";
							highIndex="2";
							GetScoreForAndroid();
						}
					}
				}else if(chuangguanIndex>=2){
					if(highScoreModelList.Count<pageLength){
						if(GUI.Button (prevBtnRect, string.Empty,prevBtnStyle)) {
							if(!isDialog){
								highMode="0";
								highIndex="1";
								GetScoreForAndroid();
							}
						}
					}else{
						if(GUI.Button (prevBtnRect, string.Empty,prevBtnStyle)) {
							if(!isDialog){
								highMode="0";
								highIndex="1";
								GetScoreForAndroid();
							}
						}
						if(GUI.Button (nextBtnRect, string.Empty,nextBtnStyle)) {
							if(!isDialog){
								highMode="0";
								highIndex="2";
								GetScoreForAndroid();
							}
						}
					}
				}
				
			}else{
				// The same paging rules apply to the trial board, with highMode "1" and xueseIndex
				// as the counter.
				if(xueseIndex==1){
					if(GUI.Button (nextBtnRect, string.Empty,nextBtnStyle)) {
						if(!isDialog){
							highMode="1";
							highIndex="2";
							GetScoreForAndroid();
						}
					}
				}else if(xueseIndex>=2){
					if(highScoreModelList.Count<pageLength){
						if(GUI.Button (prevBtnRect, string.Empty,prevBtnStyle)) {
							if(!isDialog){
								highMode="1";
								highIndex="1";
								GetScoreForAndroid();
							}
						}
					}else{
						if(GUI.Button (prevBtnRect, string.Empty,prevBtnStyle)) {
							if(!isDialog){
								highMode="1";
								highIndex="1";
								GetScoreForAndroid();
							}
						}
						if(GUI.Button (nextBtnRect, string.Empty,nextBtnStyle)) {
							if(!isDialog){
								highMode="1";
								highIndex="2";
								GetScoreForAndroid();
							}
						}
					}
				}
			}

			// The dialog is drawn after everything else so that it paints over the table.
			if(isDialog){
				GUI.DrawTexture(dialogBgRect,dialogBg);
				GUI.Label(dialogTitleRect,"姓名：",dialogTextStyle);
				// If the name holds any character in the CJK range 一 to 龥, it is cut to 6
				// characters, otherwise to 12. The cut runs before the TextField, so text typed
				// past the limit is trimmed on the next GUI call; for example, a 14-letter Latin
				// name becomes its first 12 letters.
				if(Regex.IsMatch(editName, "[一-龥]+")){
					if(editName.Length>6){
						editName=editName.Substring(0,6);
					}
				}else{
					if(editName.Length>12){
						editName=editName.Substring(0,12);
					}
				}
				editName=GUI.TextField(dialogUserNameRect,editName,dialogUserNameStyle);
				// Save closes the dialog and sends the name with "false" as the picture flag;
				// userInfoModel changes only when updateUserResult reports success.
				if(GUI.Button(dialogSaveBtnRect,string.Empty,dialogSaveBtnStyle)){
					isDialog=false;
					UpdateUser(editName,"false");
				}
				// Closing leaves editName as typed; the text stays until the next user reply
				// overwrites it.
				if(GUI.Button(dialogCloseRect,string.Empty,closeBtnStyle)){
					isDialog=false;
				}
			}
		} else {
			// Any GUI call outside HighScore mode arms the setup for the next visit.
			isFirst=true;
		}
	}
	/// <summary>
	/// 图片加载与Rect布局
	/// </summary>
	void LoadHighScoreResource() {
		// GUIConfig.GetGUIConfig runs before any GUIConfig.scaleX or scaleY is read below.
		// Textures load only when their field is null, so later visits reuse them, while Rects and
		// styles are rebuilt on each visit from the current Screen size.
		GUIConfig.GetGUIConfig();
		if(highscoreBg==null){
			highscoreBg=Resources.Load("Textures/HighScore/highscore_bg") as Texture2D;
		}
		if(touxiang==null){
			touxiang=Resources.Load("Textures/HighScore/high_dec_information") as Texture2D;
		}
		if(nameBg==null){
			nameBg=Resources.Load("Textures/HighScore/name") as Texture2D;
		}
		if(rankBg==null){
			rankBg=Resources.Load("Textures/HighScore/rank") as Texture2D;
		}
		if(designation==null){
			designation=Resources.Load("Textures/HighScore/designation") as Texture2D;
		}
		if(myRankBtn==null){
			myRankBtn=Resources.Load("Textures/HighScore/high_btn_places") as Texture2D;
		}
		if(myRankPressBtn==null){
			myRankPressBtn=Resources.Load("Textures/HighScore/high_btn_places_on") as Texture2D;
		}
		if(closeBtn==null){
			closeBtn=Resources.Load("Textures/HighScore/high_btn_close") as Texture2D;
		}
		if(closePressBtn==null){
			closePressBtn=Resources.Load("Textures/HighScore/high_btn_close_on") as Texture2D;
		}
		if(chuangguanBtn==null){
			chuangguanBtn=Resources.Load("Textures/HighScore/high_btn_chuangguan") as Texture2D;
		}
		if(chuangguanPressBtn==null){
			chuangguanPressBtn=Resources.Load("Textures/HighScore/high_btn_chuangguan_on") as Texture2D;
		}
		if(shilianBtn==null){
			shilianBtn=Resources.Load("Textures/HighScore/high_btn_shilian") as Texture2D;
		}
		if(shilianPressBtn==null){
			shilianPressBtn=Resources.Load("Textures/HighScore/high_btn_shilian_on") as Texture2D;
		}
		if(high_dec_white==null){
			high_dec_white=Resources.Load("Textures/HighScore/high_dec_white") as Texture2D;
		}
		if(high_dec_gray==null){
			high_dec_gray=Resources.Load("Textures/HighScore/high_dec_gray") as Texture2D;
		}
		if(chuangguanColumn1==null){
			chuangguanColumn1=Resources.Load("Textures/HighScore/title_mingci") as Texture2D;
		}
		if(chuangguanColumn2==null){
			chuangguanColumn2=Resources.Load("Textures/HighScore/title_wanjia") as Texture2D;
		}
		if(chuangguanColumn3==null){
			chuangguanColumn3=Resources.Load("Textures/HighScore/title_fraction") as Texture2D;
		}
		if(chuangguanColumn4==null){
			chuangguanColumn4=Resources.Load("Textures/HighScore/title_guanka") as Texture2D;
		}
		
		if(shilianColumn1==null){
			shilianColumn1=Resources.Load("Textures/HighScore/title_shaguai") as Texture2D;
		}
		if(shilianColumn2==null){
			shilianColumn2=Resources.Load("Textures/HighScore/title_boss") as Texture2D;
		}
		if(shilianColumn3==null){
			shilianColumn3=Resources.Load("Textures/HighScore/title_death") as Texture2D;
		}
		if(shilianColumn4==null){
			shilianColumn4=Resources.Load("Textures/HighScore/title_chenghao") as Texture2D;
		}
		
		if(prevBtn==null){
			prevBtn=Resources.Load("Textures/HighScore/high_btn_left") as Texture2D;
		}
		if(prevPressBtn==null){
			prevPressBtn=Resources.Load("Textures/HighScore/high_btn_left_on") as Texture2D;
		}
		if(nextBtn==null){
			nextBtn=Resources.Load("Textures/HighScore/high_btn_right") as Texture2D;
		}
		if(nextPressBtn==null){
			nextPressBtn=Resources.Load("Textures/HighScore/high_btn_right_on") as Texture2D;
		}
		if(scoreBg==null){
			scoreBg=Resources.Load("Textures/HighScore/fenshu") as Texture2D;
		}

		if(dialogBg==null){
			dialogBg=Resources.Load("Textures/Storage/hite_bg") as Texture2D;
		}
		if(dialogTextBg==null){
			dialogTextBg=Resources.Load("Textures/Storage/hite_kuang") as Texture2D;
		}
		if(dialogSaveBtn==null){
			dialogSaveBtn=Resources.Load("Textures/HighScore/high_btn_save") as Texture2D;
		}
		if(dialogSaveBtnPress==null){
			dialogSaveBtnPress=Resources.Load("Textures/HighScore/high_btn_save_on") as Texture2D;
		}

		if(shaguaishu==null){
			shaguaishu=Resources.Load("Textures/HighScore/shaguaishu") as Texture2D;
		}

		// Ten row offsets in design pixels, scaled vertically; the gaps between rows range from 44
		// to 48 design pixels.
		itemDistances=new float[]{
			0*GUIConfig.scaleY,44*GUIConfig.scaleY,88*GUIConfig.scaleY,136*GUIConfig.scaleY,180*GUIConfig.scaleY,226*GUIConfig.scaleY,273*GUIConfig.scaleY,320*GUIConfig.scaleY,365*GUIConfig.scaleY,410*GUIConfig.scaleY
		};
		
		// Positions are design pixels times GUIConfig.scaleX or scaleY, and most Rects are chained
		// from the previous one, so moving one element shifts those after it. The code reads
		// .width and .height from touxiang, nameBg and other textures here, so each must load from
		// its path.
		highscoreBgRect=new Rect(0,0,Screen.width,Screen.height);
		touxiangRect=new Rect(60*GUIConfig.scaleX,25*GUIConfig.scaleY,touxiang.width*GUIConfig.scaleX,touxiang.height*GUIConfig.scaleY);
		// The strip runs left to right: avatar, name, rank, title, score. Each background is
		// placed 20 or 40 scaled pixels after the one before, and the text Rects are chained
		// separately from nameTextRect with fixed gaps.
		nameBgRect=new Rect(touxiangRect.x+touxiangRect.width+20*GUIConfig.scaleX,touxiangRect.y+10*GUIConfig.scaleX,nameBg.width*GUIConfig.scaleX,nameBg.height*GUIConfig.scaleX);
		nameTextRect=new Rect(nameBgRect.x+85*GUIConfig.scaleX,nameBgRect.y+nameBgRect.height,50*GUIConfig.scaleX, 50*GUIConfig.scaleX);
		rankBgRect=new Rect(nameBgRect.x+nameBgRect.width+20*GUIConfig.scaleX,nameBgRect.y,rankBg.width*GUIConfig.scaleX,rankBg.height*GUIConfig.scaleX);
		rankTextRect=new Rect(nameTextRect.x+nameTextRect.width+190*GUIConfig.scaleX,nameTextRect.y,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
		designationRect=new Rect(rankBgRect.x+rankBgRect.width+40*GUIConfig.scaleX,rankBgRect.y,designation.width*GUIConfig.scaleX,designation.height*GUIConfig.scaleX);
		designationTextRect=new Rect(rankTextRect.x+rankTextRect.width+205*GUIConfig.scaleX,rankTextRect.y,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
		scoreBgRect=new Rect(designationRect.x+designationRect.width+40*GUIConfig.scaleX,designationRect.y,scoreBg.width*GUIConfig.scaleX,scoreBg.height*GUIConfig.scaleX);
		scoreTextRect=new Rect(designationTextRect.x+designationTextRect.width+208*GUIConfig.scaleX,designationTextRect.y,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
		myRankBtnRect=new Rect(designationRect.x+designationRect.width+10*GUIConfig.scaleX,designationRect.y+5*GUIConfig.scaleX,myRankBtn.width*GUIConfig.scaleX,myRankBtn.height*GUIConfig.scaleX);
		closeBtnRect=new Rect(myRankBtnRect.x+myRankBtnRect.width+5*GUIConfig.scaleX,designationRect.y,closeBtn.width*GUIConfig.scaleX,closeBtn.height*GUIConfig.scaleX);
		// The two tab buttons are centred on the quarter and three-quarter marks of the screen.
		// For example, on a 1280-wide screen with scaleX 1 and a 200-wide texture, the level tab
		// starts at 320 - 100 = 220.
		chuangguanBtnRect=new Rect(Screen.width/4-chuangguanBtn.width*GUIConfig.scaleX/2,touxiangRect.y+touxiangRect.height+5*GUIConfig.scaleY,chuangguanBtn.width*GUIConfig.scaleX,chuangguanBtn.height*GUIConfig.scaleY);
		shilianBtnRect=new Rect(Screen.width*3/4-shilianBtn.width*GUIConfig.scaleX/2,chuangguanBtnRect.y,shilianBtn.width*GUIConfig.scaleX,shilianBtn.height*GUIConfig.scaleY);
		columnRect=new Rect(0,chuangguanBtnRect.y+chuangguanBtnRect.height,high_dec_white.width*GUIConfig.scaleX,high_dec_white.height*GUIConfig.scaleY);
		
		// The level headers start 30 scaled pixels left of the level tab, and each next header
		// starts 1.8 header widths after the previous one's left edge.
		chuangguanColumn1Rect=new Rect(chuangguanBtnRect.x-30*GUIConfig.scaleX,chuangguanBtnRect.y+chuangguanBtnRect.height+15*GUIConfig.scaleY,chuangguanColumn1.width*GUIConfig.scaleX,chuangguanColumn1.height*GUIConfig.scaleY);
		chuangguanColumn2Rect=new Rect(chuangguanColumn1Rect.x+chuangguanColumn1Rect.width*1.8f,chuangguanColumn1Rect.y,chuangguanColumn2.width*GUIConfig.scaleX,chuangguanColumn2.height*GUIConfig.scaleY);
		chuangguanColumn3Rect=new Rect(chuangguanColumn2Rect.x+chuangguanColumn2Rect.width*1.8f,chuangguanColumn2Rect.y,chuangguanColumn3.width*GUIConfig.scaleX,chuangguanColumn3.height*GUIConfig.scaleY);
		chuangguanColumn4Rect=new Rect(chuangguanColumn3Rect.x+chuangguanColumn3Rect.width*1.8f,chuangguanColumn3Rect.y,chuangguanColumn4.width*GUIConfig.scaleX,chuangguanColumn4.height*GUIConfig.scaleY);
		
		// The trial headers start 60 scaled pixels left of the tab and step by 1.25 widths,
		// fitting five columns where the level board has four.
		shilianColumn1Rect=new Rect(chuangguanBtnRect.x-60*GUIConfig.scaleX,chuangguanColumn1Rect.y,chuangguanColumn1.width*GUIConfig.scaleX,chuangguanColumn1.height*GUIConfig.scaleY);
		shilianColumn2Rect=new Rect(shilianColumn1Rect.x+shilianColumn1Rect.width*1.25f,shilianColumn1Rect.y,chuangguanColumn2.width*GUIConfig.scaleX,chuangguanColumn2.height*GUIConfig.scaleY);
		shilianColumn3Rect=new Rect(shilianColumn2Rect.x+shilianColumn2Rect.width*1.25f,shilianColumn2Rect.y,shilianColumn1.width*GUIConfig.scaleX,shilianColumn1.height*GUIConfig.scaleY);
		shilianColumn4Rect=new Rect(shilianColumn3Rect.x+shilianColumn3Rect.width*1.25f,shilianColumn3Rect.y,shilianColumn2.width*GUIConfig.scaleX,shilianColumn2.height*GUIConfig.scaleY);
		shilianColumn5Rect=new Rect(shilianColumn4Rect.x+shilianColumn4Rect.width*1.25f,shilianColumn4Rect.y,shilianColumn3.width*GUIConfig.scaleX,shilianColumn3.height*GUIConfig.scaleY);
		shilianColumn6Rect=new Rect(shilianColumn5Rect.x+shilianColumn5Rect.width*1.25f,shilianColumn5Rect.y,shilianColumn4.width*GUIConfig.scaleX,shilianColumn4.height*GUIConfig.scaleY);
		
		// The page buttons sit 10 scaled pixels in from each side, at half the screen height plus
		// half the button's width.
		prevBtnRect=new Rect(10*GUIConfig.scaleX,Screen.height/2+prevBtn.width*GUIConfig.scaleX/2,prevBtn.width*GUIConfig.scaleX,prevBtn.height*GUIConfig.scaleX);
		nextBtnRect=new Rect(Screen.width-nextBtn.width*GUIConfig.scaleX-10*GUIConfig.scaleX,prevBtnRect.y,nextBtn.width*GUIConfig.scaleX,nextBtn.height*GUIConfig.scaleX);
		
		// Value cells take their header's x, width and height and start 60 scaled pixels below it;
		// itemDistances then moves each row further down.
		chuangguanColumnValue1Rect=new Rect(chuangguanColumn1Rect.x, chuangguanColumn1Rect.y+60*GUIConfig.scaleY, chuangguanColumn1Rect.width, chuangguanColumn1Rect.height);
		chuangguanColumnValue2Rect=new Rect(chuangguanColumn2Rect.x, chuangguanColumn2Rect.y+60*GUIConfig.scaleY, chuangguanColumn2Rect.width, chuangguanColumn2Rect.height);
		chuangguanColumnValue3Rect=new Rect(chuangguanColumn3Rect.x, chuangguanColumn3Rect.y+60*GUIConfig.scaleY, chuangguanColumn3Rect.width, chuangguanColumn3Rect.height);
		chuangguanColumnValue4Rect=new Rect(chuangguanColumn4Rect.x, chuangguanColumn4Rect.y+60*GUIConfig.scaleY, chuangguanColumn4Rect.width, chuangguanColumn4Rect.height);
		
		xueseColumnValue1Rect=new Rect(shilianColumn1Rect.x,shilianColumn1Rect.y+60*GUIConfig.scaleY,shilianColumn1Rect.width,shilianColumn1Rect.height);
		xueseColumnValue2Rect=new Rect(shilianColumn2Rect.x,shilianColumn2Rect.y+60*GUIConfig.scaleY,shilianColumn2Rect.width,shilianColumn2Rect.height);
		xueseColumnValue3Rect=new Rect(shilianColumn3Rect.x,shilianColumn3Rect.y+60*GUIConfig.scaleY,shilianColumn3Rect.width,shilianColumn3Rect.height);
		xueseColumnValue4Rect=new Rect(shilianColumn4Rect.x,shilianColumn4Rect.y+60*GUIConfig.scaleY,shilianColumn4Rect.width,shilianColumn4Rect.height);
		xueseColumnValue5Rect=new Rect(shilianColumn5Rect.x,shilianColumn5Rect.y+60*GUIConfig.scaleY,shilianColumn5Rect.width,shilianColumn5Rect.height);
		xueseColumnValue6Rect=new Rect(shilianColumn6Rect.x,shilianColumn6Rect.y+60*GUIConfig.scaleY,shilianColumn6Rect.width,shilianColumn6Rect.height);
		
		// The dialog background is centred on the screen, with its height scaled by scaleX like
		// its width.
		dialogBgRect=new Rect((Screen.width-dialogBg.width*GUIConfig.scaleX)/2,(Screen.height-dialogBg.height*GUIConfig.scaleX)/2,dialogBg.width*GUIConfig.scaleX,dialogBg.height*GUIConfig.scaleX);
		dialogTitleRect=new Rect(Screen.width/2-150*GUIConfig.scaleX,Screen.height/2-50*GUIConfig.scaleX,50*GUIConfig.scaleX,50*GUIConfig.scaleX);
		dialogUserNameRect=new Rect(Screen.width/2-50*GUIConfig.scaleX,Screen.height/2-50*GUIConfig.scaleX,250*GUIConfig.scaleX,50*GUIConfig.scaleX);
		// Save is centred horizontally and lifted 1.5 button heights above the dialog's bottom
		// edge; close is drawn at 0.7 size from a corner position computed with the full button
		// width.
		dialogSaveBtnRect=new Rect((Screen.width-dialogSaveBtn.width*GUIConfig.scaleX)/2,dialogBgRect.y+dialogBgRect.height-dialogSaveBtn.height*GUIConfig.scaleX*1.5f,dialogSaveBtn.width*GUIConfig.scaleX,dialogSaveBtn.height*GUIConfig.scaleX);
		dialogCloseRect=new Rect(dialogBgRect.x+dialogBgRect.width-closeBtn.width*GUIConfig.scaleX,dialogBgRect.y+20*GUIConfig.scaleX,closeBtn.width*GUIConfig.scaleX*0.7f,closeBtn.height*GUIConfig.scaleX*0.7f);

		// Font sizes scale with scaleX, and the int cast drops the fraction: 35 becomes 17 when
		// scaleX is 0.5.
		nameTextStyle = new GUIStyle ();
		nameTextStyle.fontSize = (int)(35*GUIConfig.scaleX);
		nameTextStyle.fontStyle = FontStyle.Bold;
		nameTextStyle.alignment = TextAnchor.MiddleCenter;
		
		// Button styles show the normal background at rest and the active background while
		// pressed.
		myRankStyle=new GUIStyle();
		myRankStyle.normal.background=myRankBtn;
		myRankStyle.active.background=myRankPressBtn;
		
		closeBtnStyle = new GUIStyle ();
		closeBtnStyle.normal.background = closeBtn;
		closeBtnStyle.active.background = closePressBtn;
		
		prevBtnStyle = new GUIStyle ();
		prevBtnStyle.normal.background = prevBtn;
		prevBtnStyle.active.background = prevPressBtn;
		
		nextBtnStyle = new GUIStyle ();
		nextBtnStyle.normal.background = nextBtn;
		nextBtnStyle.active.background = nextPressBtn;
		
		valueStyle = new GUIStyle ();
		valueStyle.normal.textColor = Color.black;
		valueStyle.fontSize = (int)(30*GUIConfig.scaleX);
		valueStyle.fontStyle = FontStyle.Bold;
		valueStyle.alignment=TextAnchor.MiddleCenter;

		dialogTextStyle = new GUIStyle ();
		dialogTextStyle.normal.textColor = Color.black;
		dialogTextStyle.fontSize = (int)(40*GUIConfig.scaleX);
		dialogTextStyle.fontStyle = FontStyle.Bold;
		dialogTextStyle.alignment=TextAnchor.MiddleCenter;
		
		dialogUserNameStyle=new GUIStyle();
		dialogUserNameStyle.normal.background=dialogTextBg;
		dialogUserNameStyle.normal.textColor=Color.black;
		dialogUserNameStyle.fontSize = (int)(35*GUIConfig.scaleX);
		dialogUserNameStyle.fontStyle = FontStyle.Bold;
		dialogUserNameStyle.alignment=TextAnchor.MiddleCenter;

		dialogSaveBtnStyle=new GUIStyle();
		dialogSaveBtnStyle.normal.background=dialogSaveBtn;
		dialogSaveBtnStyle.active.background=dialogSaveBtnPress;
	}

	/// <summary>
	/// 返回最高分数
	/// </summary>
	private void GetScoreForAndroid(){
		// isLoading is set first so that the table hides until JsonScorePaser finishes. The
		// activity's getScore receives the current highMode and highIndex as strings, and GetScore
		// is the public receiver for the reply.
		isLoading=true;
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("getScore",highMode, highIndex);
	}
	/// <summary>
	/// App回调
	/// </summary>
	/// <param name="text">排行榜数据</param>
	public void GetScore(string text){
		// The literal "GetFail" shows a tip through the activity and leaves isLoading set, so the
		// table stays hidden and the page counter stays unchanged until a later reply parses. Any
		// other text is treated as a JSON array.
		if(text.Equals("GetFail")){
			AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showTip","数据获取失败！");
		}else{
			JsonScorePaser(text);
		}
	}
	/// <summary>
	/// 解析返回最高分数
	/// </summary>
	/// <param name="jsonContent">排行榜数据</param>
	private void JsonScorePaser(string jsonContent){
		// The list is cleared before parsing, and each element's fields are read as strings.
		highScoreModelList.Clear ();
		var jsonNode = JSON.Parse(jsonContent);
		JSONArray jsonArray = jsonNode.AsArray;
		for(int i=0;i<jsonArray.Count;i++){
			var jsonModel=jsonArray[i];
			
			string deadtimes=(string)jsonModel["deadtimes"];
			string level=(string)jsonModel["level"];
			string playerName=(string)jsonModel["playerName"];
			string rank=(string)jsonModel["rank"];
			string score=(string)jsonModel["score"];
			
			// On the level board a row with score 0 is dropped, so a page can hold fewer rows than
			// were sent; on that board each score must parse as an integer.
			if(int.Parse(highMode)==0&&int.Parse(score)==0){
				continue;
			}
			highScoreModelList.Add(new HightScoreModel(deadtimes,level,playerName,rank,score));
		}
		// The page counter of the active tab moves after the rows are in: index "1" lowers it, "2"
		// raises it, and "0" leaves it. For example, on page 1 with next pressed, the parsed reply
		// sets chuangguanIndex to 2. highIndex is not reset here, so it keeps the last request's
		// value.
		if(ischuangguan){
			switch (int.Parse(highIndex)){
				case 1:
					chuangguanIndex--;
					break;
				case 2:
					chuangguanIndex++;
					break;
			}
		}else{
			switch (int.Parse(highIndex)){
				case 1:
					xueseIndex--;
					break;
				case 2:
					xueseIndex++;
					break;
			}
		}
		// Only a parsed reply clears isLoading and lets OnGUI draw the rows.
		isLoading=false;
	}
	/// <summary>
	/// 返回用户数据
	/// </summary>
	private void GetUserInfo(){
		// Asks the activity's getUser for the player's record on board userMode; GetUser receives
		// the reply.
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("getUser",userMode);
	}
	/// <summary>
	/// App回调
	/// </summary>
	/// <param name="text">用户数据</param>
	public void GetUser(string text){
		// As with GetScore, "GetFail" only shows a tip and leaves userInfoModel as it was.
		if(text.Equals("GetFail")){
			AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showTip","数据获取失败！");
		}else{
			JsonUserPaser(text);
		}
	}
	/// <summary>
	/// 解析返回用户数据
	/// </summary>
	/// <param name="jsonText">用户数据</param>
	private void JsonUserPaser(string jsonText){
		// Reads a single JSON object, not an array. Every user reply also overwrites editName,
		// replacing any text typed into an open dialog.
		var jsonNode = JSON.Parse(jsonText);
		string bossKills=(string)jsonNode["bossKills"];
		string deadTimes=(string)jsonNode["deadTimes"];
		string killMonsterNum=(string)jsonNode["killMonsterNum"];
		string level=(string)jsonNode["level"];
		string ranking=(string)jsonNode["ranking"];
		string score=(string)jsonNode["score"];
		string userName=(string)jsonNode["userName"];
		editName=userName;
		// OnGUI reads userName, ranking, score and killMonsterNum from this model on later calls.
		userInfoModel=new UserInfoModel(bossKills,deadTimes,killMonsterNum,level,ranking,score,userName);
	}
	/// <summary>
	/// 提交最高分
	/// </summary>
	/// <param name="score">分数</param>
	/// <param name="gameMode">0创关、1生量</param>
	/// <param name="level">关卡数</param>
	private void SubmitHighscore(string score,string gameMode,string level,string deadTimes){
		// Passes all four values as strings to the activity's SubmitScore; no reply is handled
		// here.
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SubmitScore",score,gameMode,level,deadTimes);
	}
	/// <summary>
	/// 跟新用户信息
	/// </summary>
	/// <param name="userName">用户名</param>
	/// <param name="isUpdatePic">是否更新头像</param>
	private void UpdateUser(string userName,string isUpdatePic){
		// Sends the new name and the picture flag to the activity's updateUser; updateUserResult
		// receives the outcome.
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("updateUser",userName,isUpdatePic);
	}
	/// <summary>
	/// App回调跟新用户返回
	/// </summary>
	/// <param name="text">返回结果</param>
	public void updateUserResult(string text){
		// Only the exact text "success" updates the shown name, and only after a user reply has
		// built userInfoModel.
		if(text.Equals("success")&&userInfoModel!=null){
			// editName holds the text last typed in the dialog, which is what was sent to UpdateUser.
			userInfoModel.userName=editName;
		}
	}
	/// <summary>
	/// 计算总分
	/// </summary>
	/// <returns>总分</returns>
	private string FormatScore(){
		// The trial score is 150 per monster plus 4000 per boss, with 0 passed as each GetInt
		// default; for example, 20 monsters and 2 bosses give 3000 + 8000 = 11000.
		int monsterPoint=150;
		int bossPoint=4000;
		return (monsterPoint*GameData.GetInt(GameKey.ShaguaiCount.ToString(),0)+bossPoint*GameData.GetInt(GameKey.ShaBossCount.ToString(),0)).ToString();
	}
}
