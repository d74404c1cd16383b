/*
 * While enabled, listens to SS_ButtonScript.buttonDown and fades to black into the scene named by
 * the sender's string, if that string contains "Level".
 */
using System;
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    private void OnEnable()
    {
        SS_ButtonScript.buttonDown += buttonDown;
    }

    private void OnDisable()
    {
        // Unsubscribing here keeps the static event from calling a disabled component.
        SS_ButtonScript.buttonDown -= buttonDown;
    }


    private void buttonDown(object obj, EventArgs args)
    {
        var sceneName = obj.ToString();
        if (sceneName.Contains("Level"))
            Initiate.Fade(sceneName, Color.black, 1);
    }
}
