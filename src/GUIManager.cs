/*
 * Gathers the intro, transition and quit screens into a list on Awake, stretches their backgrounds
 * to full screen, and can reset all of them at once through ClearScreen.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIManager : MonoBehaviour
{

    public GUIScreen IntroScreenScript;
    public GUIScreen TransitionScreenScript;
    public GUIScreen QuitScreenScript;
    List<GUIScreen> listOfScripts = new List<GUIScreen>();

    public void Awake()
    {
        // The list is built here, before anything can call ClearScreen; a null screen is logged
        // but kept in the list.
        BuildScriptsList();
        ResizeTheFullsizeScreens();
    }

    public void ResizeTheFullsizeScreens()
    {
        IntroScreenScript.StretchBackgroundToFullscreen();
        QuitScreenScript.StretchBackgroundToFullscreen();
        TransitionScreenScript.StretchBackgroundToFullscreen();
    }

    public void ClearScreen()
    {
        foreach (GUIScreen screen in listOfScripts)
        {
            // GUIScreen.Reset hands the screen object and its transform to MyGUI.ResetScreen.
            screen.Reset();
        }
    }

    private void BuildScriptsList()
    {
        listOfScripts.Add(IntroScreenScript);
        listOfScripts.Add(TransitionScreenScript);
        listOfScripts.Add(QuitScreenScript);

        foreach (GUIScreen script in listOfScripts)
        {
            if (!script)
            {
                Debug.Log("GUIManager found null element in screen scripts list");
            }
        }
    }
}
