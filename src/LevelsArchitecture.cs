/*
 * Sets up and sequences a parking level with several vehicles. Awake reads the selected level from
 * PlayerPrefs and picks the starting vehicle into the shared GlobalVariables.vehicle_no. It then
 * places and activates that vehicle with its camera and opens the first parking spot. Start pushes
 * the timer value and, for level 4 or free-mode level 4, switches to the truck. Parking spots
 * report back through Parking_Done, which either finishes the level or opens the next spot from
 * Counter; in levels 2 and 5 it also runs the warehouse truck sequence that hands control from the
 * robot to the bike. The vehicle methods all index vehicles by vehicle_no, so it must be set
 * before they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelsArchitecture : MonoBehaviour {


    public float timerval; // timer sets on this
    public GameObject GamePlayScript; // gameplay script parahndler points
    public GameObject  RcMainCam; 
    public GameObject  BikeCamera; // this is bike level main camera
	public GameObject RobotCamera; // this is robot camera
    public int  Total_Parkings; // total parkings in current level
	public GameObject [] ParkingObjects; // attaching all parking points here
    /// <summary>
    /// Index of the next spot to open in ParkingObjects. It starts at 1 because Awake opens element
    /// 0 itself. Parking reads it, and a value of 1 means the first spot is still the active one.
    /// </summary>
    public int Counter  = 1; // used for handling the parkings
    public string middleparking;
	public GameObject Bike_Canvas_level5; // for level 5 bike ui needed
    public GameObject Rcc_canvas; // for realistic cars
	public GameObject CameraButton;
	public GameObject TimeBar;

	GameObject currentTaxiGO;  // save curnnet taxi gameobject.
	public Transform spawnPosition;  //save  position at start of the bike
	public Transform spawnPosition2; //save  position at start of the bike

    public BikeCamera bikeCam;
	BikeControl Bike;	// save single bike

    /// <summary>
    /// Indexed by GlobalVariables.vehicle_no: 0 is the bike, 1 the robot and 2 the truck, matching
    /// the branches in Awake.
    /// </summary>
    public GameObject[] vehicles;   // using for levels vehicles are bike,robot,truck
    public RCC_Settings.BehaviorType[] vehicleCategory;

    int currentTaxi; // current taxi avaliable
	public GameObject levelLoadFadeObj; // object to reload the level for next parking level
    public GameObject DummyTruck;       // truck use only for level no 4
    Animation TruckAnim; // animation of warehouse animation
    public GameObject Ramp3;
    public GameObject Ramp2;
    public GameObject DummyRobot;
    public GameObject DummyCar;

	/// <summary>
	/// These are static, so they hold their subscribers across scene loads unless OnDisable removes
	/// them.
	/// </summary>
	public static GamePlayButtonActive ActivateGamePlayButtons; // events used for global hadnling
    public static GamePlayButtonActive DectivateGamePlayButtons;//events used for global hadnling
    public static BikeActivate BikeActivateGamePlay;//events used for global hadnling
    public static RobotActivate RobotActivateGamePlay;//events used for global hadnling
    public static TruckActivate TruckActivateGamePlay;//events used for global hadnling

    public delegate void GamePlayButtonActive(); // define all delegate methods
    public delegate void GamePlayButtonDective();// define all delegate methods
    public delegate void BikeActivate();// define all delegate methods
    public delegate void RobotActivate();// define all delegate methods
    public delegate void TruckActivate();// define all delegate methods

    public GameManagerBike GameManagerhandler; // main script to handle all the utilities through out the scene

    public GameObject BikeButton;
    public GameObject RobotButton;
    public GameObject RedCar;
    public GameObject AnimationCamera;


    private int levelNUmber;


	/// <summary>
	/// Any code that invokes these static delegates switches this level's vehicle through the
	/// matching method. That method reads GlobalVariables.vehicle_no at the moment it is called.
	/// </summary>
	void OnEnable() // subscribing methods to events
	{
        BikeActivateGamePlay += BikeActive;
        RobotActivateGamePlay += RobotActive;
        TruckActivateGamePlay += TruckActive;
	}

	/// <summary>
	/// Removing the handlers here keeps the static delegates from holding a reference to this
	/// component after its scene unloads.
	/// </summary>
	void OnDisable() // unsubscribing methods to events
    {
        BikeActivateGamePlay -= BikeActive;
        RobotActivateGamePlay -= RobotActive;
        TruckActivateGamePlay -= TruckActive;

      
	}


    void Awake()
    {
        // Level 5 starts on the bike (0) and every other level on the robot (1). Awake runs before
        // Start, so levelNUmber is ready when Start checks for level 4.
        GlobalVariables.vehicle_no = 1;
        levelNUmber   = PlayerPrefs.GetInt ("Selected_level", 1);
        if(levelNUmber == 5){
            GlobalVariables.vehicle_no = 0;
        }

		// instantiate the which level is selcted 
		if (GlobalVariables.vehicle_no == 0) { // bike

			BikeActive ();
		} 
        else if (GlobalVariables.vehicle_no == 1) { // robot

			RobotActive ();
		} 
        else if (GlobalVariables.vehicle_no == 2) { // truck

			TruckActive ();
		}

        // Level 6 also moves RedCar onto the spawn point.
        if(levelNUmber == 6){
            startFromCarRobot();

        }

        // An empty ParkingObjects throws here. The remaining spots are opened one by one by
        // Parking_Done.
        ParkingObjects[0].SetActive(true);
        StartCoroutine("simplestart");


    }
	/// <summary>
	/// Locks the gameplay buttons for 2 seconds before the objective dialog appears. On the bike
	/// (vehicle_no other than 1) it keeps them locked for 2 more seconds and then re-enables them.
	/// On the robot they stay as ButtonDeactive left them.
	/// </summary>
	IEnumerator simplestart()
	{
        GameManagerhandler.ButtonDeactive();
        yield return new WaitForSeconds(2);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();
        if (GlobalVariables.vehicle_no != 1)
        {
            GameManagerhandler.ButtonDeactive();
            yield return new WaitForSeconds(2);
            GameManagerhandler.ButtonActive();

        }
    }

    void Start()
    {
		// AnimationHand, started from Parking_Done, plays TruckAnim, so it is cached here first.
		TruckAnim = DummyTruck.GetComponent<Animation> ();
		GamePlayScript.GetComponent<TimeScript> ().TimerVal = timerval;
		
        // Both story level 4 and free-mode level 4 swap to the truck through TruckLevel after its
        // short delay.
        if(levelNUmber == 4)
		{

            StartCoroutine(TruckLevel());
            Debug.Log("truck level");
		}
		

        if(GameConstatns.IsFreeMode == true && GameConstatns.FreeModeLevelNumber == 4)
        {
            StartCoroutine(TruckLevel());
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().freeModeControls();
        }
        



    }
    /// <summary>
    /// The buttons stay locked during the 1-second wait before the completion dialog is shown.
    /// </summary>
    IEnumerator GameComplete()
    {
        GameManagerhandler.ButtonDeactive();

        yield return new WaitForSeconds(1f);
        

        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
    }

	/// <summary>
	/// Called by a Parking spot once its bar fills. A non-last spot opens ParkingObjects[Counter]
	/// and then advances Counter. For example, after the first spot Counter 1 opens element 1 and
	/// becomes 2. Counter must stay below ParkingObjects.Length or the indexing throws.
	/// </summary>
	public void Parking_Done(bool last)
    {
        if(last)
        {
            StartCoroutine("GameComplete");
        }
        else
        {
            ParkingObjects[Counter].SetActive(true);
            Counter++;
            StartCoroutine(ParkingHandle());
        }

    }
    /// <summary>
    /// In story mode, levels 2 and 5 run the truck sequence 0.3 seconds after each non-last spot.
    /// In free mode Counter wraps around. With 3 spots, reaching Counter 3 resets it to 1, so the
    /// next completion reopens element 1 and the spots keep cycling.
    /// </summary>
    IEnumerator ParkingHandle()
    {

        int levelNumber = PlayerPrefs.GetInt ("Selected_level", 1);

        if(!GameConstatns.IsFreeMode)
        {
            if(levelNumber == 2 || levelNumber == 5 )
            {
                
                yield return new WaitForSeconds(0.3f);
                StartCoroutine(AnimationHand());
            }


        }
       


        if(GameConstatns.IsFreeMode == true)
        {
            if (Counter == ParkingObjects.Length)
            {
                Counter = 1;
            }
               
        }
      

    }

    void FadeInFadeOut_Effect()
    {
        levelLoadFadeObj.GetComponent<LevelLoadFade>().FadeAndLoadLevel2(Color.black, 1f, true);
    }

    IEnumerator AnimationHand()
    {
        int levelNumber = PlayerPrefs.GetInt( "Selected_level",1);

        // AnimationHand is reached from ParkingHandle only for levels 2 and 5. That gives three
        // branches: level 2 at any Counter other than 2, level 2 when Counter is 2, and level 5.
        if (levelNumber != 5 && !(levelNumber == 2 && Counter == 2))
        {
			
      
            // Opens the truck: its first child is shown and the tier animation plays. Then
            // DummyRobot appears and the current vehicle's first child is hidden.
            DummyTruck.transform.GetChild(0).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            TruckAnim.Play("3rdTier_open");

            yield return new WaitForSeconds(2);
            DummyRobot.SetActive(true);
			vehicles[GlobalVariables.vehicle_no].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        
                 




        }
        else if (levelNumber == 2 && Counter == 2)
        {
            DummyTruck.transform.GetChild(0).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            TruckAnim.Play("3rdTier_open");

            yield return new WaitForSeconds(2);
            DummyRobot.SetActive(true);
            vehicles[GlobalVariables.vehicle_no].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Debug.Log("counter is 2 but position ");
            // After the same opening, the ramps swap and control passes to the bike at
            // spawnPosition2. Only the robot button is left showing.
            DummyTruck.transform.GetChild(0).gameObject.SetActive(false);
            Ramp3.SetActive(false);
            Ramp2.SetActive(true);
            yield return new WaitForSeconds(.5f);

            // vehicle_no must change before BikeActiveAt2, because that method indexes vehicles
            // with it.
            GlobalVariables.vehicle_no = 0;
            BikeActiveAt2();
            RobotCamera.SetActive(false);
            GameManagerhandler.ButtonActive();
            BikeButton.SetActive(false);
            RobotButton.SetActive(true);

        }
        else
        {
            // In level 5, vehicle_no is still 0 from Awake, so this moves the bike back to
            // spawnPosition before BikeActive reactivates it there.
            DummyTruck.transform.GetChild(0).gameObject.SetActive(false);
            Ramp3.SetActive(false);
            Ramp2.SetActive(true);

            // new  level bike properties asinging in swapping
            vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition.position;
            vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition.rotation;

            yield return new WaitForSeconds(0.5f);

            GlobalVariables.vehicle_no = 0;
            BikeActive();
            RobotCamera.SetActive(false);
            GameManagerhandler.ButtonActive();
            BikeButton.SetActive(false);
            RobotButton.SetActive(true);
        }




    }

    /// <summary>
    /// After 0.5 seconds it hides the bike and robot and makes the truck the active vehicle.
    /// TruckActive places the truck at spawnPosition, and the lines after it move the truck to
    /// spawnPosition2, so the second spawn point is where it ends up.
    /// </summary>
    IEnumerator TruckLevel()
	{
		
		yield return new WaitForSeconds(0.5f);
        vehicles[0].SetActive(false);
        vehicles[1].SetActive(false);

        DummyTruck.SetActive(false);

		GlobalVariables.vehicle_no = 2;
		TruckActive ();

		vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition2.position;
		vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition2.rotation;

        // The bike and robot cameras and the vehicle-switch buttons are turned off, leaving only
        // the RCC camera and canvas.
        this.BikeCamera.SetActive(false);
        RobotCamera.SetActive(false);
        GameManagerhandler.ButtonActive();
		Rcc_canvas.SetActive(true);
		Bike_Canvas_level5.SetActive(false);
        BikeButton.SetActive(false);
        RobotButton.SetActive(false);

        if (GameConstatns.IsFreeMode == true && GameConstatns.FreeModeLevelNumber == 4)
        {
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().freeModeControls();
        }
    }


    /// <summary>
    /// The camera's target and BikerMan are set before StartCam so the camera starts on this
    /// vehicle. Bike caches the BikeControl of whichever vehicle vehicle_no selects.
    /// </summary>
    public void BikeActive()
    {
        vehicles[GlobalVariables.vehicle_no].SetActive(true);

        vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition.position;
        vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition.rotation;

        this.BikeCamera.SetActive(true);

		// update camera wach time while instanitation to its traget
		bikeCam.target = vehicles [GlobalVariables.vehicle_no].transform;
  		bikeCam .BikerMan = vehicles [GlobalVariables.vehicle_no].transform;
		bikeCam.StartCam ();
        Bike = vehicles[GlobalVariables.vehicle_no].GetComponent<BikeControl>();
        Bike_Canvas_level5.SetActive(true);
    }

    /// <summary>
    /// Same as BikeActive, except that it spawns at spawnPosition2.
    /// </summary>
    public void BikeActiveAt2()
    {
        vehicles[GlobalVariables.vehicle_no].SetActive(true);

        vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition2.position;
        vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition2.rotation;

        this.BikeCamera.SetActive(true);

        // update camera wach time while instanitation to its traget
        bikeCam.target = vehicles[GlobalVariables.vehicle_no].transform;
        bikeCam.BikerMan = vehicles[GlobalVariables.vehicle_no].transform;
        bikeCam.StartCam();
        Bike = vehicles[GlobalVariables.vehicle_no].GetComponent<BikeControl>();
        Bike_Canvas_level5.SetActive(true);
    }

    /// <summary>
    /// Unlike BikeActive, it moves the vehicle before activating it and changes no canvas.
    /// </summary>
    public void RobotActive()
    {
        RobotCamera.SetActive(true);
		vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition.position;
		vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition.rotation;
		vehicles[GlobalVariables.vehicle_no].SetActive(true);
    }

    /// <summary>
    /// Enables the RCC camera object and then hands it the vehicle through SetPlayerCar.
    /// </summary>
    public void TruckActive()
    {
        vehicles[GlobalVariables.vehicle_no].SetActive(true);
        vehicles[GlobalVariables.vehicle_no].transform.position = spawnPosition.position;
        vehicles[GlobalVariables.vehicle_no].transform.rotation = spawnPosition.rotation;
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicles[GlobalVariables.vehicle_no]);
    }

    /// <summary>
    /// Copies local position and angles, so RedCar lands on the spawn point only when both objects
    /// share the same parent space.
    /// </summary>
    void startFromCarRobot()
    {
        RedCar.transform.localPosition = spawnPosition.localPosition;
        RedCar.transform.localEulerAngles = spawnPosition.localEulerAngles;
    }
    void startFromCarRobotActivate()
    {
        GameManagerhandler.BikeCanvas.SetActive(false);
        RedCar.transform.position = spawnPosition2.position;
        RedCar.transform.eulerAngles = spawnPosition2.eulerAngles;
    }
}
