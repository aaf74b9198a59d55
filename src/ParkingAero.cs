/*
 * Switches the level into its aeroplane stage when something enters this trigger. The coroutine
 * fades to black for 3 seconds and hides the parked vehicle that belongs to the selected level. It
 * then turns off the ground vehicles' controls, cameras and canvases. Finally it places and
 * enables the real aeroplane along with its camera, UI, radar and checkpoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingAero : MonoBehaviour
{

    public GameObject FadeToBlack;
    public GameObject ShowText;
    public GameObject AeroplaneDummy;
    public GameObject AeroplaneUI;
    public GameObject AeroplaneCam;
    public GameObject AeroplaneReal;
    public GameObject TruckParked;
    public GameObject CarParked;
    public GameObject BikeParked;
    public GameObject Rcc_Cam;
    public GameObject GamePlayScript;
    public GameObject Radar;
    public GameObject Main_Map;
    public GameObject CheckPoints;
    public GameObject BikeRobotCanvas;
    public GameObject BikeCanvas;
    public GameObject CarCanvas;
    public GameObject CarRobotCanvas;
    public GameObject Robot;
	public GameObject RobotMotorcycle;
	public GameObject RobotCamera;
    public GameObject RccController;
    public GameObject gameplayCarButtons;


    /// <summary>
    /// No tag is checked, so any collider starts the sequence. The trigger switches itself off only
    /// when the coroutine ends.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        StartCoroutine(AeroPlaneScene());

    }

    IEnumerator AeroPlaneScene()
    {
        FadeToBlack.SetActive(true);
        yield return new WaitForSeconds(3);
        FadeToBlack.SetActive(false);
        // Levels 4, 7 and 10 hide the parked truck, level 5 the bike with its robot camera and
        // motorcycle, and level 13 the car. Other levels hide none of these.
        if (GamePlayScript.GetComponent<Gameplay_Script_Handler>().selectedLevel_Prefs == 4 || GamePlayScript.GetComponent<Gameplay_Script_Handler>().selectedLevel_Prefs == 7 || GamePlayScript.GetComponent<Gameplay_Script_Handler>().selectedLevel_Prefs == 10)
        {
            TruckParked.SetActive(false);
        }
        else if (GamePlayScript.GetComponent<Gameplay_Script_Handler>().selectedLevel_Prefs == 5)
        {
            BikeParked.SetActive(false);
            RobotCamera.SetActive(false);
			RobotMotorcycle.SetActive (false);
        }
        else if(GamePlayScript.GetComponent<Gameplay_Script_Handler>().selectedLevel_Prefs == 13)
        {
            CarParked.SetActive(false);
        }


        RccController.SetActive(false);
        
        gameplayCarButtons.SetActive(false);
        Rcc_Cam.SetActive(false);
        BikeRobotCanvas.SetActive(false);
        BikeCanvas.SetActive(false);
        CarCanvas.SetActive(false);
        Robot.SetActive(false);
        CarRobotCanvas.SetActive(false);

        AeroplaneDummy.SetActive(false);
        AeroplaneUI.SetActive(true);
        // The aeroplane takes the position and rotation of the first child of this trigger's
        // parent, so that child must exist.
        AeroplaneReal.transform.position = gameObject.transform.parent.GetChild(0).transform.position;
        AeroplaneReal.transform.rotation = gameObject.transform.parent.GetChild(0).transform.rotation;
        AeroplaneReal.SetActive(true);
        AeroplaneCam.SetActive(true);
        Main_Map.SetActive(false);
        Radar.SetActive(true);
        CheckPoints.SetActive(true);
        // Deactivating the trigger stops it from starting the sequence again.
        gameObject.SetActive(false);

    }
}
