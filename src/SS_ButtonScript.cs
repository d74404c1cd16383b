using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on each level button. A press raises buttonDown with the button's name, which LevelSelection
/// loads as the scene. The event system skips a disabled (locked) button.
/// </summary>
public class SS_ButtonScript : MonoBehaviour, IPointerDownHandler
{
    public static EventHandler buttonDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (buttonDown != null)
            buttonDown(gameObject.name, EventArgs.Empty);
    }
}
