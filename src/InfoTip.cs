/*
 * Draws two timed pickup labels near the right edge of the screen: a rune line and an item line
 * with its count. Other code sets the static flags and start times, and sets the names and count
 * through the setters. OnGUI shows each label while its flag is set and clears the flag once more
 * than two seconds have passed since its start time.
 */
using UnityEngine;

public class InfoTip : MonoBehaviour
{
	private GUIStyle runeTipStyle;
	private GUIStyle itemTipStyle;
	private Rect runeTipRect;
	private Rect itemTipRect;

	public static bool isRune = false;
	public static bool isBaoXiang;
	public static float runeTime;
	public static float itemTime;
	
	private string runeName;
	private string itemName;
	private int itemNum;

	// Use this for initialization
	void Start ()
	{
		// The rune box sits 100 scaled units above mid-height and the item box starts at
		// mid-height, so the two stack without overlapping.
		runeTipRect = new Rect (Screen.width - 200 * GUIConfig.scaleX, Screen.height / 2 - 100 * GUIConfig.scaleY, 
		                        200 * GUIConfig.scaleX, 60 * GUIConfig.scaleY);
		runeTipStyle = new GUIStyle ();
		runeTipStyle.normal.textColor = new Color (0.8039216f, 0.05882353f, 0.7176471f);
		runeTipStyle.wordWrap=true;
		// Font size follows the width factor; at scaleX 1.5 it is 36.
		runeTipStyle.fontSize = (int)(24 * GUIConfig.scaleX);

		itemTipRect = new Rect (Screen.width - 200 * GUIConfig.scaleX, Screen.height / 2,
		                        200 * GUIConfig.scaleX, 60 * GUIConfig.scaleY);
		itemTipStyle = new GUIStyle ();
		itemTipStyle.normal.textColor = new Color (0.8039216f, 0.05882353f, 0.7176471f);
		itemTipStyle.wordWrap=true;
		itemTipStyle.fontSize = (int)(24 * GUIConfig.scaleX);
	}

	private void OnGUI ()
	{
		if (isRune) {
			
			GUI.Label (runeTipRect, "[" + runeName + "] x 1", runeTipStyle);
			
			if (Time.time - runeTime > 2) {
				
				isRune = false;
			}
		}

		if (isBaoXiang) {
			
			GUI.Label (itemTipRect, "[" + itemName + "] x "+ itemNum , itemTipStyle);
			
			if (Time.time - itemTime > 2) {
				
				isBaoXiang = false;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void setRuneName (string name)
	{
		this.runeName = name;
	}
	public void setItemName (string name)
	{
		this.itemName = name;
	}
	public void setNum (int itemNum)
	{
		this.itemNum = itemNum;
	}
}
