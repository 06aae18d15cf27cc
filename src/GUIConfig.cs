/*
 * Computes horizontal and vertical scale factors against a 1280 by 800 reference layout.
 */
using UnityEngine;

public class GUIConfig {
    public static float scaleX;
    public static float scaleY;

	public GUIConfig() { }

    public static void GetGUIConfig() {
        scaleX = Screen.width / 1280f;
        scaleY = Screen.height / 800f;
    }
}
