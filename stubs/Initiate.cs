// Stand-in for the Initiate scene fader: it loads the scene; the coloured fade is drawing, which the
// stand-in doesn't do.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
    public static void Fade(string scene, Color col, float multiplier) => SceneManager.LoadScene(scene);
}
