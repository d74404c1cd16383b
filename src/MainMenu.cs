/*
 * Switches among three panels (main menu, level selection and exit confirmation) by setting which
 * one is active. Awake shows only the menu, and Start may then jump straight to level selection.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject MenuUI;

    [SerializeField] private GameObject LevelSelectionUI;

    [SerializeField] private GameObject ExitUi;

    // Start is called before the first frame update
    private void Start()
    {
        // A stored menuStatus of 1 asks the menu to open on level selection. It is reset to 0, so
        // only the next menu load honours it.
        if (PlayerPrefs.GetInt("menuStatus") == 1)
        {
            PlayerPrefs.SetInt("menuStatus", 0);
            MenuUI.SetActive(false);
            LevelSelectionUI.SetActive(true);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Escape opens the exit prompt only from the main menu panel, not from level selection or
        // from the prompt itself.
        if (Input.GetKeyDown(KeyCode.Escape) && MenuUI.activeSelf)
        {
            ExitUi.SetActive(true);
            MenuUI.SetActive(false);
        }
    }

    public void OpenLinks()
    {
    }

    private void Awake()
    {
        MenuUI.SetActive(true);
        LevelSelectionUI.SetActive(false);
        ExitUi.SetActive(false);
    }

    public void PlayButton()
    {
        MenuUI.SetActive(false);
        LevelSelectionUI.SetActive(true);
    }

    public void LevelSelectionBackButton()
    {
        MenuUI.SetActive(true);
        LevelSelectionUI.SetActive(false);
    }

    public void ExitButton()
    {
        ExitUi.SetActive(true);
        MenuUI.SetActive(false);
    }

    public void ExitNo()
    {
        ExitUi.SetActive(false);
        MenuUI.SetActive(true);
    }

    public void ExitYes()
    {
        // Application.Quit does nothing in the Editor.
        Application.Quit();
    }

    public void pp()
    {
        // Opens an external page in the system browser.
        Application.OpenURL("https://games.example");
    }
}
