/*
 * Wraps one legacy-GUI screen: it stretches its background GUITexture to fill the display and
 * moves the screen through MyGUI to the centre, off the top, or back to its reset state. Each move
 * first restretches the background so it matches the current display size. The button, text and
 * level arrays are slots filled in the inspector.
 */
using UnityEngine;

public class GUIScreen : MonoBehaviour
{
    public GameObject Label;
    public GameObject Background;
    public GUITexture PositiveButton;
    public GUITexture NegativeButton;
    public GUITexture NeutralButton;
    public GUITexture ExtraButton00;
    public GUITexture ExtraButton01;
    public GUITexture ExtraButton02;
    public GUITexture ExtraButton03;
    public GUITexture ExtraButton04;
    public GUITexture ExtraButton05;
    public GUITexture ExtraButton06;
    public GUITexture ExtraButton07;
    public GUITexture ExtraButton08;
    public GUITexture ExtraButton09;
    public GUITexture ExtraButton10;
    /// <summary>
    /// Cached in Awake, so the MyGUI calls must come after Awake has run.
    /// </summary>
    private Transform screenTrans;

    public GUIText[] OutputText = new GUIText[5];
    /// <summary>
    /// Ten slots per displayed item, one per level.
    /// </summary>
    public GUITexture[] DisplayItem00Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem01Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem02Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem03Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem04Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem05Lvl = new GUITexture[10];
    public GUITexture[] DisplayItem06Lvl = new GUITexture[10];

    public void Awake()
    {
        screenTrans = transform;
    }

    public void Reset()
    {
        MyGUI.ResetScreen(gameObject, screenTrans);
    }

    /// <summary>
    /// puts this screen at center
    /// </summary>
    public void JumpToOnScreen()
    {
        //stretch background too
        StretchBackgroundToFullscreen();
        MyGUI.JumpToOnScreen(gameObject, screenTrans);
    }

    /// <summary>
    /// put the screen to the up position
    /// </summary>
    /// <returns>returns if successful at moving the screen </returns>
    public bool MoveToOffScreen()
    {
        //stretch background too
        StretchBackgroundToFullscreen();
        // Returns MyGUI's own result, which reports whether the move took place.
        return MyGUI.MoveToUpScreen(gameObject, screenTrans);
    }

    /// <summary>
    /// put the screen to the center position
    /// </summary>
    public bool MoveToOnScreen()
    {
        //stretch background too
        StretchBackgroundToFullscreen();
        return MyGUI.MoveToOnScreen(gameObject, screenTrans);
    }

    public bool StretchBackgroundToFullscreen()
    {
        // Background.guiTexture is the GameObject's GUITexture component, if it has one; without
        // it the method logs the screen name and returns false.
        if (Background.guiTexture)
        {
            MyGUI.StretchGUITextureToFullscreen(Background.guiTexture);
            return true;
        }

        Debug.Log(name.ToString() + " didn't find a Background GUITexture when attempting to stretch fullscreen");

        return false;
    }

    public void SetActive(bool value)
    {
        gameObject.SetActive(value);
    }
}
