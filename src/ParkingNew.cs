/*
 * Completes the level once the Player stays long enough in this trigger. Entering shows an empty
 * bar, each physics step inside adds 0.01, and leaving hides and empties it. A full bar starts
 * JahazLand, which shows the completion dialog after 1 second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingNew : MonoBehaviour {

    public GameObject GamePlayScript;

    public GameObject Parking_Gollu;

    /// <summary>
    /// Once set it is never cleared, so leaving and re-entering refills the bar but cannot start
    /// the completion again.
    /// </summary>
    bool landing;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Parking_Gollu.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
            Parking_Gollu.SetActive(true);

        }

        
    }

    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            Parking_Gollu.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
            Parking_Gollu.SetActive(false);

        }
    }

    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Parking_Gollu.SetActive(true);
            // fillAmount is clamped at 1, so about a hundred unbroken steps reach the == 1 check.
            Parking_Gollu.GetComponent<UnityEngine.UI.Image>().fillAmount += 0.01f;

            // The bar stays full while the Player stays, so the completion starts only once.
            if(Parking_Gollu.GetComponent<UnityEngine.UI.Image>().fillAmount == 1f && !landing)
            {
                landing = true;
                StartCoroutine(JahazLand());
            }

        }
    }

    IEnumerator JahazLand()
    {

        yield return new WaitForSeconds(1f);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();

    }
}
