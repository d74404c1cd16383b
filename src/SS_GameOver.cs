/*
 * On enable, finds the active object named "Shoot" and deactivates it.
 */
using UnityEngine;

public class SS_GameOver : MonoBehaviour
{
    private void OnEnable()
    {
        GameObject.Find("Shoot").SetActive(false);
    }
}
