// The game's start. It plays the engine's part: loads MainMenu, runs the frames and feeds the input
// of one play-through, Play, Level1, aim and fire, the level won, then back to the level selection.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// The game is built for Android, where the ad bridge reaches the ad SDK's stand-in.
Application.platform = RuntimePlatform.Android;
Scenes.Install();
SceneManager.LoadScene("MainMenu");
Engine.Run(0.1f);
Show("the game starts");

GameObject.FindObjectOfType<MainMenu>().PlayButton();
Engine.Run(0.1f);
Show("Play pressed");

ExecuteEvents.Execute(GameObject.Find("Level1"), new PointerEventData(), ExecuteEvents.pointerDownHandler);
Engine.Run(1);
Show("Level1 pressed");

// The cannon turns its right axis away from the aim point, so the player presses on the far side
// of the cannon from the stickman: pixel (6, 5) is world (-4, 0).
Input.PressMouse(new Vector3(6, 5));
Engine.Run(0.2f);
Show("pressed over Shoot");

Input.ReleaseMouse();
Engine.Run(0.1f);
Show("released");

Engine.Run(1.5f);
Show("1.5 s later");

GameObject.FindObjectOfType<SS_InGameUI>().Levels();
Engine.Run(0.1f);
Show("Levels pressed");

static void Show(string step)
{
    var shown = new[] { "Menu", "LevelSelection", "Exit", "HUD", "GameOver", "LevelComplete" }.Where(n => GameObject.Find(n));
    var line = $"== {step}: scene {SceneManager.GetActiveScene().name}; shown: {string.Join(", ", shown)}";
    var gm = GameObject.FindObjectOfType<GameManager>();
    if (gm)
    {
        var pc = GameObject.FindObjectOfType<PlayerControl>();
        line += $"; shots left {GameObject.FindObjectOfType<SS_InGameUI>().LaserCountText.text}; stickmen left {gm.StickManCount}" +
                $"; aim point {gm.CursorPos}; cannon at {pc.CannonDir.rotation.eulerAngles.z:F0} degrees; laser {(pc.LazerObj.activeSelf ? "shown" : "hidden")}" +
                $"; bullets flying {GameObject.FindObjectsOfType<BulletScript>().Length}" +
                (gm.gameWinBool ? "; level won" : gm.gameOverbool ? "; level lost" : "");
    }

    var levels = GameObject.FindObjectOfType<SS_Levels>();
    if (levels)
        line += "; open: " + string.Join(", ", levels.childs.Where(b => b.GetComponent<SS_ButtonScript>().enabled).Select(b => b.name));
    Debug.Log(line);
}
