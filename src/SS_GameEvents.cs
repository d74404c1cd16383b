/*
 * Static events with one copy for the whole program; SS_InGameUI subscribes to both while enabled.
 */
using UnityEngine;
using System;

public class SS_GameEvents
{
    public static EventHandler OnGameComplete;
    public static EventHandler OnGameOver;

}
