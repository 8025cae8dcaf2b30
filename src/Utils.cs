/*
 * Static helpers scale positions laid out for an 800 by 480 screen to the actual screen size,
 * alongside a back-key check.
 */
using UnityEngine;
using UnityEngine.UI;

public class Utils : System.Object {

    /// <summary>
    /// For example, 400 on a screen 1920 wide is 50 percent, which gives 960.
    /// </summary>
    public static float getX(float valX) {
        float val = ((valX / 800) * 100);
        return (val / 100) * Screen.width;
    }

    public static float getY(float valY) {
        float val = ((valY / 480) * 100);
        return (val / 100) * Screen.height;
    }

    public bool isBackKeyPressed() {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
