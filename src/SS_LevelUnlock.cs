/*
 * Unlocks a level button when the PlayerPrefs key named after PreviousLevel holds 1, by enabling
 * its SS_ButtonScript and hiding levelLock; otherwise it locks the button.
 */
using UnityEngine;

public class SS_LevelUnlock : MonoBehaviour
{
    public GameObject PreviousLevel,levelLock;

    void Start()
    {
        // SS_Levels assigns PreviousLevel in Awake, which runs before this Start.
        if (PlayerPrefs.GetInt(PreviousLevel.name) == 1)
        {
            GetComponent<SS_ButtonScript>().enabled = true;
            levelLock.SetActive(false);
        }
        else
        {
            GetComponent<SS_ButtonScript>().enabled = false;
            levelLock.SetActive(true);
        }
    }
}
