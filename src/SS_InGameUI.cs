/*
 * Runs the in-level UI: it shows the HUD, keeps LaserCountText equal to GameManager.currentShot
 * each frame, and gives buttons handlers to shoot, restart, go home, load the next level and set
 * sound. While enabled it listens to SS_GameEvents. A game over shows the game-over panel at once,
 * and a completion shows the complete panel after one second. Only the first of these per enable
 * requests a video ad, gated by adsAvail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SS_InGameUI : MonoBehaviour
{
    GameManager gameManager;
    public GameObject HudUI, GameOverUi, GameCompleteUI;
    public Text LaserCountText;
    /// <summary>
    /// Static, so the count keeps growing across scene reloads within one run.
    /// </summary>
    public static int ads_Counter = 0;
    public bool adsAvail;
    
	
    void Awake()
    {
        HudUI.SetActive(true);
        GameCompleteUI.SetActive(false);
    }

    void OnEnable()
    {
        SS_GameEvents.OnGameComplete += OnGameComplete;
        SS_GameEvents.OnGameOver += OnGameOver;

       ads_Counter = ads_Counter + 1;
       Debug.Log("ads_Counter :" + ads_Counter);
        // Reset on each enable so that the next game over or completion can request one ad.
        adsAvail = false;

    }

    void OnDisable()
    {
        SS_GameEvents.OnGameComplete -= OnGameComplete;
        SS_GameEvents.OnGameOver -= OnGameOver;
    }
	
    void Update()
    {
        // gameManager is set in Start, which runs before the first Update.
        LaserCountText.text = gameManager.currentShot.ToString();
    }
	
    void Start()
    {
        gameManager = GameObject.FindObjectOfType<GameManager>();
    }

    public void Shoot()
    {
        gameManager.ShootLaser = true;
    }

    public void Restart()
    {
        // Set back to normal speed so the reloaded scene does not keep a paused or slowed time
        // scale.
        Time.timeScale = 1f;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void HomeButton()
    {
        Time.timeScale = 1f;

        SceneManager.LoadScene("MainMenu");
    }

    public void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    void OnGameComplete(object obj, System.EventArgs args)
    {


        StartCoroutine(ShowLevelComplete());
        if ( !adsAvail)
        {
            Debug.Log("OnGameComplete");
            adsAvail = true;
            com.brirevio.ad.BrireVioAds.getInstance().videoAds();
        }

    }
	
    void OnGameOver(object obj, System.EventArgs args)
    {
        GameOverUi.SetActive(true);
        HudUI.SetActive(false);

        if ( !adsAvail)
        {
            Debug.Log("OnGameOver");
            adsAvail = true;
            com.brirevio.ad.BrireVioAds.getInstance().videoAds();
        }
    }

    public void SoundOn()
    {
        // The stored value is 0 for sound on and 1 for sound off.
        PlayerPrefs.SetInt("music", 0);
    }

    public void SoundOff()
    {
        PlayerPrefs.SetInt("music", 1);
    }

    public void Levels()
    {
        PlayerPrefs.SetInt("menuStatus", 1);
        Application.LoadLevel("MainMenu");
    }

    IEnumerator ShowLevelComplete()
    {
        // WaitForSeconds uses scaled time, so if Time.timeScale is 0 the panel would not appear.
        yield return new WaitForSeconds(1f);
        GameCompleteUI.SetActive(true);
        HudUI.SetActive(false);
    }
}
