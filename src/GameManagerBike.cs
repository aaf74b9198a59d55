/*
 * Turns every object in GamePlayButtons on or off together; the array must be assigned and hold no
 * null entries, or the loop throws.
 */
using UnityEngine;

/// <summary>
/// Shows and hides the gameplay buttons.
/// </summary>
public class GameManagerBike : MonoBehaviour
{
    public GameObject[] GamePlayButtons;
    public GameObject BikeCanvas;

    public void ButtonActive()
    {
        foreach (GameObject button in GamePlayButtons)
        {
            button.SetActive(true);
        }
    }

    public void ButtonDeactive()
    {
        foreach (GameObject button in GamePlayButtons)
        {
            button.SetActive(false);
        }
    }
}
