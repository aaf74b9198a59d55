using UnityEngine;

/// <summary>
/// Opens the gameplay dialogs and records progress. Sits on the GamePlayScript object beside
/// TimeScript.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour
{
    public int selectedLevel_Prefs;

    public GameObject objective_dailoug;
    public GameObject level_complete;
    public GameObject level_failed;

    void Awake()
    {
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
    }

    public void display_objective_dailoug()
    {
        objective_dailoug.SetActive(true);
    }

    /// <summary>
    /// Pauses the game; the menu's Start sets Time.timeScale back to 1. In story mode the next
    /// level is unlocked.
    /// </summary>
    public void level_complete_dailoug()
    {
        level_complete.SetActive(true);
        Time.timeScale = 0;

        if (!GameConstatns.IsFreeMode && PlayerPrefs.GetInt("unlockLevel", 1) < selectedLevel_Prefs + 1)
        {
            PlayerPrefs.SetInt("unlockLevel", selectedLevel_Prefs + 1);
        }
    }

    public void level_failed_dailoug()
    {
        level_failed.SetActive(true);
    }

    /// <summary>
    /// Free mode has no time limit, so the level timer stops.
    /// </summary>
    public void freeModeControls()
    {
        GetComponent<TimeScript>().enabled = false;
    }
}
