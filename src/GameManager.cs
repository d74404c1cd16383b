using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level's shared state. The other scripts find it with FindObjectOfType.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject BoxDestroyEffecrt, BloodEffect, bullet;
    public SS_LevelData levelData;

    // Shots left; BulletScript lowers it when a bullet dies.
    public int currentShot;
    public int StickManCount;

    public Vector3 CursorPos;
    public bool ShootLaser;

    // Set by the outcome events, so that each of PlayerControl's checks blocks the other.
    public bool gameWinBool, gameOverbool;

    private void OnEnable()
    {
        SS_GameEvents.OnGameComplete += OnGameComplete;
        SS_GameEvents.OnGameOver += OnGameOver;
    }

    private void OnDisable()
    {
        SS_GameEvents.OnGameComplete -= OnGameComplete;
        SS_GameEvents.OnGameOver -= OnGameOver;
    }

    // Start runs before PlayerControl's first Update reads these.
    private void Start()
    {
        // Levels follow MainMenu in build order, so Level1 has entry 0.
        currentShot = levelData.bulletsc[SceneManager.GetActiveScene().buildIndex - 1].BulletesForLevel;
        StickManCount = FindObjectsOfType<EnemyCharacter>().Length;
    }

    private void OnGameComplete(object obj, EventArgs args)
    {
        gameWinBool = true;
    }

    private void OnGameOver(object obj, EventArgs args)
    {
        gameOverbool = true;
    }
}
