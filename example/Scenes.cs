/*
 * Builds the menu and gameplay scenes as plain objects in code, then plays a level by sending
 * trigger messages and stepping frames. Both builders create and wire every object before anyone
 * calls Engine.Step, so the scripts first wake on a complete scene. Wire runs after the hand-set
 * fields: it fills each GameObject field that is still null with a new object named after the
 * field, and hides the names listed. PlayLevel keeps taking the first active spot and the vehicle
 * at GlobalVariables.vehicle_no and hands them to Park, which sends OnTriggerStay until the spot
 * goes inactive or 200 frames pass.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the menu scene and the gameplay scene would hold, with the
/// scripts' fields wired as those scenes wire them, and drives a vehicle as a player would.
/// </summary>
public static class Scenes
{
    public static Menus_Script_Handler BuildMenu()
    {
        var menu = Add<Menus_Script_Handler>("Menus_Script_Handler");
        var sound = menu.soundManagerGamePlayhandler = Add<soundManagerGamePlay>("soundManagerGamePlay");
        sound.MainMenuMusic = Add<AudioSource>("MainMenuMusic");
        sound.SelectionScreenMusic = Add<AudioSource>("SelectionScreenMusic");
        // One AudioSource serves as both the menu's ButtonClick and the sound manager's
        // ButtonClickedSound, so a click played through either shows in the same isPlaying flag.
        menu.ButtonClick = sound.ButtonClickedSound = Add<AudioSource>("ButtonClick");
        // Fifteen buttons named Level1 to Level15, so index i holds level i + 1; each starts
        // non-interactable with its two lock children shown.
        menu.level = Enumerable.Range(1, 15).Select(LevelButton).ToArray();
        Add<Canvas>("FB_Canvas").enabled = false;
        // Wire runs last so the fields set above are kept; the listed screens and dialogs start
        // hidden.
        return Wire(menu, "loadingScreenObject", "level_selection", "Free_Mode", "RateusDialoge", "Setting", "aboutus", "inAppSheet", "restore");
    }

    /// <summary>The gameplay scene for the stored Selected_level: three spots, the last one ending story mode.</summary>
    public static (LevelsArchitecture level, ParkingAero aero, ParkingNew landing) BuildGameplay()
    {
        var level = Add<LevelsArchitecture>("LevelsArchitecture");
        level.timerval = 300;
        // The order matches GlobalVariables.vehicle_no (0 bike, 1 robot, 2 truck); only the truck
        // is tagged Vehicle, and only the bike gets a BikeControl.
        level.vehicles = new[] { Vehicle("Bike", "Player"), Vehicle("Robot", "Player"), Vehicle("Truck", "Vehicle") };
        level.vehicles[0].AddComponent<BikeControl>();
        level.ParkingObjects = Enumerable.Range(1, 3).Select(n => Spot(level, n)).ToArray();
        level.Total_Parkings = 3;
        // At uses x both for the position (x, 0, x) and for the yaw, so spawn 1 sits at (10, 0,
        // 10) and spawn 2 at (20, 0, 20), and the two can be told apart.
        level.spawnPosition = At("spawnPosition", 10);
        level.spawnPosition2 = At("spawnPosition2", 20);
        level.GamePlayScript = Wire(Add<Gameplay_Script_Handler>("GamePlayScript"), "objective_dailoug", "level_complete", "level_failed").gameObject;
        level.GamePlayScript.AddComponent<TimeScript>();
        level.bikeCam = Add<BikeCamera>("BikeCamera");
        // Set before Wire(level, ...), which keeps these objects but still hides them because
        // their names are listed there; hiding applies to fields that were already set too.
        level.BikeCamera = level.bikeCam.gameObject;
        level.RcMainCam = Add<RCC_Camera>("RcMainCam").gameObject;
        level.DummyTruck = Add<Animation>("DummyTruck").gameObject;
        Child(level.DummyTruck, "DummyTruckDoor").SetActive(false);
        level.levelLoadFadeObj = Add<LevelLoadFade>("LevelLoadFade").gameObject;
        Wire(level, "BikeCamera", "RcMainCam", "RobotCamera", "Bike_Canvas_level5", "Rcc_canvas", "DummyRobot", "Ramp2");
        level.GameManagerhandler = Add<GameManagerBike>("GameManagerBike");
        // These read buttons and a canvas that Wire(level, ...) has just created, so this must
        // follow it; the manager and the level then share the same objects.
        level.GameManagerhandler.GamePlayButtons = new[] { level.CameraButton, level.BikeButton, level.RobotButton };
        level.GameManagerhandler.BikeCanvas = level.Bike_Canvas_level5;

        var airport = new GameObject("Airport");
        // AeroplaneStart is added before ParkingAero is parented, so it stays child 0 of Airport,
        // at local (0, 0, 50).
        Child(airport, "AeroplaneStart").transform.localPosition = new Vector3(0, 0, 50);
        var aero = Add<ParkingAero>("ParkingAero");
        aero.transform.parent = airport.transform;
        aero.GamePlayScript = level.GamePlayScript;
        aero.RobotCamera = level.RobotCamera;
        aero.Rcc_Cam = level.RcMainCam;
        aero.BikeCanvas = level.Bike_Canvas_level5;
        aero.CarCanvas = level.Rcc_canvas;
        Wire(aero, "FadeToBlack", "AeroplaneUI", "AeroplaneCam", "AeroplaneReal", "Radar", "CheckPoints");

        var landing = Add<ParkingNew>("ParkingNew");
        landing.GamePlayScript = level.GamePlayScript;
        landing.Parking_Gollu = Add<Image>("Parking_Gollu").gameObject;
        landing.Parking_Gollu.SetActive(false);
        return (level, aero, landing);
    }

    /// <summary>
    /// Drives the current vehicle into each spot that is enabled, a few seconds apart, until the
    /// level-complete dialog opens.
    /// </summary>
    public static void PlayLevel(LevelsArchitecture level)
    {
        var handler = level.GamePlayScript.GetComponent<Gameplay_Script_Handler>();
        Engine.Run(3);
        Console.WriteLine("Objective dialog open: " + handler.objective_dailoug.activeSelf);
        // Ten rounds at most bound the loop, since in free mode the last spot does not end the
        // level.
        for (int i = 0; i < 10 && !handler.level_complete.activeSelf; i++)
        {
            var spot = level.ParkingObjects.First(s => s.activeSelf);
            // Read again each round, because parking can switch the active vehicle; on level 2 the
            // robot gives way to the bike.
            var vehicle = level.vehicles[GlobalVariables.vehicle_no];
            Console.WriteLine("Driving " + vehicle.name + " into " + spot.name);
            Park(spot, vehicle);
            Console.WriteLine((spot.activeSelf ? "Not parked in " : "Parked in ") + spot.name);
            // Four seconds between spots let timed steps, such as a vehicle swap or the completion
            // a second later, run first.
            Engine.Run(4);
        }
        Console.WriteLine("Level-complete dialog open: " + handler.level_complete.activeSelf);
    }

    /// <summary>Enters the spot, then stays in it a step at a time until the spot is done.</summary>
    public static void Park(GameObject spot, GameObject vehicle)
    {
        var body = vehicle.GetComponent<Collider>();
        spot.SendMessage("OnTriggerEnter", body);
        // The Stay after the bar fills makes the spot inactive, which ends the loop; 200 frames
        // cap it if the vehicle is never counted.
        for (int i = 0; i < 200 && spot.activeSelf; i++)
        {
            Engine.Step();
            spot.SendMessage("OnTriggerStay", body);
        }
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static Transform At(string name, float x)
    {
        var point = new GameObject(name).transform;
        point.localPosition = new Vector3(x, 0, x);
        point.localEulerAngles = new Vector3(0, x, 0);
        return point;
    }

    static GameObject LevelButton(int number)
    {
        var button = Add<Button>("Level" + number);
        button.interactable = false;
        Child(button.gameObject, "Lock");
        Child(button.gameObject, "LockIcon");
        return button.gameObject;
    }

    static GameObject Vehicle(string name, string tag)
    {
        var vehicle = Add<Collider>(name).gameObject;
        vehicle.tag = tag;
        Child(vehicle, name + "Body");
        vehicle.SetActive(false);
        return vehicle;
    }

    static GameObject Spot(LevelsArchitecture level, int number)
    {
        var spot = Add<Parking>("Parking" + number);
        spot.transform.parent = level.transform;
        spot.ParkingBar = Child(spot.gameObject, "ParkingBar");
        spot.ParkingBar.AddComponent<Image>().fillAmount = 0;
        spot.ParkingBar.SetActive(false);
        // Decided at build time, so GameConstatns.IsFreeMode must be set before BuildGameplay;
        // only spot 3 in story mode ends the level.
        spot.last = number == 3 && !GameConstatns.IsFreeMode;
        spot.gameObject.SetActive(false);
        return spot.gameObject;
    }

    /// <summary>Every GameObject field still empty gets an object of its own, named after the field; the named ones start hidden.</summary>
    static T Wire<T>(T script, params string[] hidden) where T : MonoBehaviour
    {
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            if (field.GetValue(script) == null) field.SetValue(script, new GameObject(field.Name));
            if (hidden.Contains(field.Name)) ((GameObject)field.GetValue(script)).SetActive(false);
        }
        return script;
    }
}
