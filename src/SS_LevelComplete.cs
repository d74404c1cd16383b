/*
 * On enable, marks the current scene as done by storing 1 under its name in PlayerPrefs, and
 * deactivates the Shoot object if one is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SS_LevelComplete : MonoBehaviour
{
    GameManager gameManager;
    void OnEnable()
    {
        gameManager = FindObjectOfType<GameManager>();
        // SS_LevelUnlock reads keys named after level buttons such as Level1, so scene names must
        // match those button names.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
        Debug.Log(SceneManager.GetActiveScene().name + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name));
        if (GameObject.Find("Shoot"))
        {
            GameObject.Find("Shoot").SetActive(false);
        }  
    }
}
