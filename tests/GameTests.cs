/*
 * Plays the menu and gameplay scripts on the scenes that Scenes builds and checks what a player
 * would see at given moments of simulated time. Every test starts from a cleared engine,
 * preference store, log and set of static flags. Level clears them once more and sets
 * Selected_level and free mode before building, so the scripts read them on their first frame.
 * Calls out to ads, purchases, analytics and links are checked by counting the exact lines they
 * log. Timed checks bracket each delay with a run just short of it and a short run past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What a player does in the menu and in a level, played on the example's scenes. The tests share
/// the stand-in's static state, so each starts from a clean one.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one; Engine.Reset clears
    /// the engine, preferences and log, and the static flags it leaves alone are cleared here.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        GlobalVariables.isWatchVideoLevel = false;
        GameConstatns.IsFreeMode = false;
        GameConstatns.FreeModeLevelNumber = 0;
    }

    static Menus_Script_Handler Menu()
    {
        var menu = Scenes.BuildMenu();
        Engine.Step();
        return menu;
    }

    static (LevelsArchitecture level, ParkingAero aero, ParkingNew landing) Level(int number, bool freeMode = false)
    {
        // Resets again so that one test can build several levels in turn; this also wipes
        // PlayerPrefs, so each level starts with no unlock progress.
        Engine.Reset();
        PlayerPrefs.SetInt("Selected_level", number);
        GameConstatns.IsFreeMode = freeMode;
        var scene = Scenes.BuildGameplay();
        // One frame wakes and starts the gameplay scripts, which read the Selected_level and
        // IsFreeMode set just above.
        Engine.Step();
        return scene;
    }

    static Gameplay_Script_Handler Handler(LevelsArchitecture level) => level.GamePlayScript.GetComponent<Gameplay_Script_Handler>();

    /// <summary>
    /// Counts exact whole-line matches, so a call logged twice gives 2.
    /// </summary>
    static int Asked(string line) => Debug.Logged.Count(l => l == line);

    /// <summary>
    /// Brackets the five-second delay: still scene 0 after 4.9 seconds, scene 2 by 5.1.
    /// </summary>
    static void GameplayLoadsFiveSecondsLater()
    {
        Engine.Run(4.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    /// <summary>
    /// Child 0 is Lock and child 1 is LockIcon, as Scenes.LevelButton adds them; a button counts as
    /// unlocked when it is clickable and both are hidden.
    /// </summary>
    static bool Unlocked(GameObject button) =>
        button.GetComponent<Button>().interactable && !button.transform.GetChild(0).gameObject.activeSelf && !button.transform.GetChild(1).gameObject.activeSelf;

    [Fact]
    public void OpeningTheMenuUnlocksTheFirstLevelAndStartsAdsAndMusic()
    {
        // Left at 0, as a completed level leaves it, to show that opening the menu restores 1.
        Time.timeScale = 0;
        var menu = Menu();
        Assert.True(Unlocked(menu.level[0]));
        Assert.False(menu.level[1].GetComponent<Button>().interactable);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Asked("ConsoliAds: ShowBanner 0"));
        Assert.True(menu.soundManagerGamePlayhandler.MainMenuMusic.isPlaying);
        Assert.Equal(1, Asked("GameAnalytics: UINavigation:MainMenu:ScreenOpned"));
    }

    [Fact]
    public void MenuButtonsSwitchScreensAndMusic()
    {
        var menu = Menu();
        var sound = menu.soundManagerGamePlayhandler;
        menu.playButton();
        Assert.True(menu.level_selection.activeSelf);
        Assert.False(menu.main_menu_screen.activeSelf || menu.Free_Mode.activeSelf || sound.MainMenuMusic.isPlaying);
        Assert.True(sound.SelectionScreenMusic.isPlaying);

        menu.backButton();
        Assert.True(menu.main_menu_screen.activeSelf && sound.MainMenuMusic.isPlaying);
        Assert.False(menu.level_selection.activeSelf || menu.Free_Mode.activeSelf || sound.SelectionScreenMusic.isPlaying);

        menu.FreeModeClicked();
        Assert.True(menu.Free_Mode.activeSelf);
        Assert.False(menu.main_menu_screen.activeSelf || menu.level_selection.activeSelf);
    }

    [Fact]
    public void PlayLevelLoadsTheGameplaySceneFiveSecondsLater()
    {
        var menu = Menu();
        // Set beforehand to show that a story-mode PlayLevel clears it.
        GameConstatns.IsFreeMode = true;
        menu.PlayLevel(3);
        Assert.True(menu.soundManagerGamePlayhandler.ButtonClickedSound.isPlaying);
        Assert.True(menu.loadingScreenObject.activeSelf);
        // FB_Canvas is built disabled, so true here means the menu enabled it; Find returns only
        // active objects.
        Assert.True(GameObject.Find("FB_Canvas").GetComponent<Canvas>().enabled);
        Assert.False(GameConstatns.IsFreeMode);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(1, Asked("ConsoliAds: ShowInterstitial 5"));
        GameplayLoadsFiveSecondsLater();
    }

    [Fact]
    public void FreeModeButtonTwoPlaysLevelSix()
    {
        var menu = Menu();
        menu.PlayLevelFreeMode(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        // The free-mode button number is not the level: button 2 stores level 6, while button 3
        // stores 3.
        menu.PlayLevelFreeMode(2);
        Assert.Equal(6, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(GameConstatns.IsFreeMode);
        Assert.Equal(2, GameConstatns.FreeModeLevelNumber);
        GameplayLoadsFiveSecondsLater();
    }

    [Fact]
    public void WatchedVideoPlaysTheChosenLevel()
    {
        var menu = Menu();
        GameConstatns.IsFreeMode = true;
        menu.WatchVideo(7);
        Assert.Equal(7, menu.LevelNo);
        Assert.Equal(1, Asked("ConsoliAds: LoadRewarded 4"));
        Assert.Equal(1, Asked("ConsoliAds: ShowRewardedVideo 4"));

        // Plays the ad network's part; the handler then stores the chosen level, clears free mode
        // and loads gameplay.
        ConsoliAds.ReportRewardedVideoCompleted();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Assert.False(GameConstatns.IsFreeMode);
        // Still one request, so completion does not ask for another video.
        Assert.Equal(1, Asked("ConsoliAds: ShowRewardedVideo 4"));
        GameplayLoadsFiveSecondsLater();
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        var menu = Menu();
        menu.SettingClicked();
        Assert.True(menu.Setting.activeSelf);
        menu.SettingClickedOff();
        Assert.False(menu.Setting.activeSelf);
        menu.AboutUsClicked();
        Assert.True(menu.aboutus.activeSelf);
        menu.AboutUsOff();
        Assert.False(menu.aboutus.activeSelf);
        menu.rateUSButton();
        Assert.True(menu.RateusDialoge.activeSelf);
    }

    [Fact]
    public void PurchasesGoToTheStoreAndGrantNothing()
    {
        var menu = Menu();
        menu.RemoveAdsButtonPressed("removeads");
        menu.UnlockAllButtonPressed("unlockall");
        Assert.Equal(1, Asked("IAPPlugin: removeads not paid"));
        Assert.Equal(1, Asked("IAPPlugin: unlockall not paid"));
        // The store never pays, so neither preference changes and the remove-ads button stays
        // shown.
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
        Assert.True(menu.RemoveAdsButton.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var menu = Menu();
        menu.PolicyButton();
        menu.facebook();
        menu.youtube();
        // Distinct makes this count three different addresses, not three calls.
        Assert.Equal(3, Debug.Logged.Where(l => l.StartsWith("OpenURL http")).Distinct().Count());
    }

    [Fact]
    public void EscapeOnTheMainMenuAsksForAnInterstitial()
    {
        var menu = Menu();
        // A pressed key counts only for the next Step, which then clears it.
        Input.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, Asked("ConsoliAds: ShowInterstitial 0"));
        // Once playButton has left the main screen, Escape asks for no further interstitial, so
        // the count stays at 1.
        menu.playButton();
        Input.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, Asked("ConsoliAds: ShowInterstitial 0"));
    }

    [Fact]
    public void LevelStartPlacesTheVehicleAndOpensTheObjectiveAtTwoSeconds()
    {
        // Level 1 starts on the robot at the first spawn, with only the first spot active.
        var level = Level(1).level;
        var robot = level.vehicles[1];
        Assert.True(robot.activeSelf && level.RobotCamera.activeSelf);
        Assert.Equal(level.spawnPosition.position, robot.transform.position);
        Assert.Equal(new[] { true, false, false }, level.ParkingObjects.Select(s => s.activeSelf));
        Assert.False(level.CameraButton.activeSelf || level.BikeButton.activeSelf || level.RobotButton.activeSelf);
        Assert.Equal(300, level.GamePlayScript.GetComponent<TimeScript>().TimerVal, 0);
        // The one frame of Level plus 1.9 seconds falls short of two seconds; 0.2 more passes it.
        Engine.Run(1.9f);
        Assert.False(Handler(level).objective_dailoug.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Handler(level).objective_dailoug.activeSelf);

        // Level 5 starts on the bike, and by the first frame the bike camera sits on it.
        level = Level(5).level;
        var bike = level.vehicles[0];
        Assert.Equal(0, GlobalVariables.vehicle_no);
        Assert.True(bike.activeSelf && level.Bike_Canvas_level5.activeSelf);
        Assert.Equal(bike.transform.position, level.BikeCamera.transform.position);

        level = Level(6).level;
        Assert.Equal(level.spawnPosition.localPosition, level.RedCar.transform.localPosition);
    }

    [Fact]
    public void TimerFailsTheLevelUnlessTheLastSpotCompletedItASecondBefore()
    {
        var level = Level(1).level;
        var timer = level.GamePlayScript.GetComponent<TimeScript>();
        // With one second left, the level has not failed at 0.9 and has failed by 1.1.
        timer.TimerVal = 1;
        Engine.Run(0.9f);
        Assert.False(Handler(level).level_failed.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Handler(level).level_failed.activeSelf);

        level = Level(1).level;
        // Completing through the last spot opens the dialog a second later and sets timeScale to
        // 0, so deltaTime is 0 and the timer of 1 set afterwards never runs out.
        level.Parking_Done(true);
        Engine.Run(0.9f);
        Assert.False(Handler(level).level_complete.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Handler(level).level_complete.activeSelf);
        level.GamePlayScript.GetComponent<TimeScript>().TimerVal = 1;
        Engine.Run(2);
        Assert.False(Handler(level).level_failed.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TruckLevelSwitchesToTheTruckHalfASecondIn(bool freeMode)
    {
        // Free mode reaches the truck level through FreeModeLevelNumber 4 while Selected_level is
        // 1; story mode uses level 4 directly.
        GameConstatns.FreeModeLevelNumber = 4;
        var level = Level(freeMode ? 1 : 4, freeMode).level;
        var truck = level.vehicles[2];
        Assert.False(truck.activeSelf);
        // 0.55 seconds is just past the half-second switch.
        Engine.Run(0.55f);
        Assert.True(truck.activeSelf && level.RcMainCam.activeSelf && level.Rcc_canvas.activeSelf);
        Assert.Equal(level.spawnPosition2.position, truck.transform.position);
        Assert.Same(truck, level.RcMainCam.GetComponent<RCC_Camera>().playerCar);
        Assert.False(level.vehicles[0].activeSelf || level.vehicles[1].activeSelf || level.DummyTruck.activeSelf);
        Assert.False(level.Bike_Canvas_level5.activeSelf || level.BikeCamera.activeSelf || level.RobotCamera.activeSelf);
        Assert.False(level.BikeButton.activeSelf || level.RobotButton.activeSelf);
        // The timer keeps running in story mode only.
        Assert.Equal(!freeMode, level.GamePlayScript.GetComponent<TimeScript>().enabled);
    }

    [Fact]
    public void ParkingFillsTheBarAndReportsTheStepAfterItIsFull()
    {
        var level = Level(1).level;
        var spot = level.ParkingObjects[0];
        var bar = spot.GetComponent<Parking>().ParkingBar;
        var robot = level.vehicles[1].GetComponent<Collider>();
        spot.SendMessage("OnTriggerEnter", robot);
        Assert.True(bar.activeSelf);
        // Each Stay adds 0.1, so ten Stays reach 1, and fillAmount cannot pass 1.
        for (int i = 0; i < 10; i++) spot.SendMessage("OnTriggerStay", robot);
        Assert.Equal(1, bar.GetComponent<Image>().fillAmount);
        Assert.True(spot.activeSelf);
        // The Stay after the bar is full completes the spot: the spot and its bar are hidden, the
        // fill resets, Counter becomes 2 and the next spot is activated.
        spot.SendMessage("OnTriggerStay", robot);
        Assert.False(spot.activeSelf || bar.activeSelf);
        Assert.Equal(0, bar.GetComponent<Image>().fillAmount);
        Assert.Equal(2, level.Counter);
        Assert.True(level.ParkingObjects[1].activeSelf);

        spot = level.ParkingObjects[1];
        bar = spot.GetComponent<Parking>().ParkingBar;
        spot.SendMessage("OnTriggerEnter", robot);
        for (int i = 0; i < 3; i++) spot.SendMessage("OnTriggerStay", robot);
        Assert.Equal(0.3f, bar.GetComponent<Image>().fillAmount, 3);
        // Leaving early hides the bar and drops the partial 0.3 back to 0.
        spot.SendMessage("OnTriggerExit", robot);
        Assert.False(bar.activeSelf);
        Assert.Equal(0, bar.GetComponent<Image>().fillAmount);
    }

    /// <summary>
    /// Each row gives the level number, whether Parking_Done(false) first moves on to the second
    /// spot, the tag of the vehicle driven in, whether the bar shows and whether one Stay starts
    /// filling it. On level 4 a Player vehicle shows the bar without filling it, while the truck,
    /// tagged Vehicle, fills it at the second spot.
    /// </summary>
    [Theory]
    [InlineData(1, false, "Vehicle", true, true)]
    [InlineData(1, true, "Vehicle", true, true)]
    [InlineData(2, true, "Vehicle", true, true)]
    [InlineData(2, false, "Vehicle", false, false)]
    [InlineData(6, false, "Vehicle", false, false)]
    [InlineData(7, false, "Vehicle", false, false)]
    [InlineData(11, false, "Vehicle", false, false)]
    [InlineData(14, false, "Vehicle", false, false)]
    [InlineData(4, false, "Player", true, false)]
    [InlineData(4, true, "Player", true, false)]
    [InlineData(4, true, "Vehicle", true, true)]
    public void SpotsCountTagsByLevelAndCounter(int number, bool laterSpot, string tag, bool barShown, bool fills)
    {
        var level = Level(number).level;
        if (laterSpot) level.Parking_Done(false);
        Engine.Step();
        var spot = level.ParkingObjects[laterSpot ? 1 : 0];
        var bar = spot.GetComponent<Parking>().ParkingBar;
        // First picks the bike for Player, because it comes before the robot, and the truck for
        // Vehicle.
        var body = level.vehicles.First(v => v.tag == tag).GetComponent<Collider>();
        spot.SendMessage("OnTriggerEnter", body);
        spot.SendMessage("OnTriggerStay", body);
        Assert.Equal(barShown, bar.activeSelf);
        Assert.Equal(fills, bar.GetComponent<Image>().fillAmount > 0);
    }

    [Fact]
    public void CompletingALevelUnlocksTheNextInTheMenu()
    {
        // Finishing level 3 stores unlockLevel 4, so the menu unlocks the first four buttons and
        // leaves the fifth locked.
        var level = Level(3).level;
        Scenes.PlayLevel(level);
        Assert.Equal(3, level.Counter);
        Assert.True(Handler(level).level_complete.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Ends the gameplay scene first, so its objects are not mixed with the menu's.
        Application.LoadLevelAsync(0);
        var menu = Menu();
        Assert.Equal(new[] { true, true, true, true, false }, menu.level.Take(5).Select(Unlocked));
    }

    [Fact]
    public void UnlockingStopsAtFifteenLevels()
    {
        Scenes.PlayLevel(Level(15).level);
        // Level 15 stores 16, one past the last button, and all fifteen buttons still show
        // unlocked.
        Assert.Equal(16, PlayerPrefs.GetInt("unlockLevel"));
        Application.LoadLevelAsync(0);
        Assert.All(Menu().level, b => Assert.True(Unlocked(b)));
    }

    [Fact]
    public void LevelTwoSwapsToTheBikeAtTheSecondSpawnAndLevelFiveAtTheFirst()
    {
        var level = Level(2).level;
        Scenes.Park(level.ParkingObjects[0], level.vehicles[1]);
        var door = level.DummyTruck.transform.GetChild(0).gameObject;
        // The truck door opens between 0.2 and 0.4 seconds after the spot is done; 3 more seconds
        // complete the swap to the bike at the second spawn.
        Engine.Run(0.2f);
        Assert.False(door.activeSelf);
        Engine.Run(0.2f);
        Assert.True(door.activeSelf);
        Engine.Run(3);
        Assert.Equal(1, Asked("DummyTruck plays 3rdTier_open"));
        Assert.Equal(0, GlobalVariables.vehicle_no);
        Assert.True(level.vehicles[0].activeSelf && level.Ramp2.activeSelf && level.RobotButton.activeSelf);
        Assert.False(level.RobotCamera.activeSelf || level.BikeButton.activeSelf);
        Assert.Equal(level.spawnPosition2.position, level.vehicles[0].transform.position);

        level = Level(5).level;
        Scenes.Park(level.ParkingObjects[0], level.vehicles[0]);
        // The bike is moved away by hand, so finding it back at the first spawn a second later
        // shows that level 5 returned it there.
        level.vehicles[0].transform.position = new Vector3();
        Engine.Run(1);
        Assert.Equal(level.spawnPosition.position, level.vehicles[0].transform.position);
        Assert.True(level.Ramp2.activeSelf);
        Assert.Equal(0, Asked("DummyTruck plays 3rdTier_open"));
    }

    [Fact]
    public void FreeModeSpotsLoopBackToTheSecond()
    {
        var level = Level(1, true).level;
        var robot = level.vehicles[1];
        Scenes.Park(level.ParkingObjects[0], robot);
        // In free mode the third spot is not last: parking in it makes the second spot active
        // again with Counter at 2, and no completion follows.
        Scenes.Park(level.ParkingObjects[1], robot);
        Assert.Equal(1, level.Counter);
        Scenes.Park(level.ParkingObjects[2], robot);
        Assert.True(level.ParkingObjects[1].activeSelf);
        Assert.Equal(2, level.Counter);
        Engine.Run(2);
        Assert.False(Handler(level).level_complete.activeSelf);
    }

    [Fact]
    public void VehicleEventsRunWhileTheLevelIsEnabled()
    {
        var level = Level(1).level;
        GlobalVariables.vehicle_no = 0;
        // The static events reach the level while it is enabled; disabling the level object leaves
        // all three null.
        LevelsArchitecture.BikeActivateGamePlay();
        Assert.True(level.vehicles[0].activeSelf && level.Bike_Canvas_level5.activeSelf);
        GlobalVariables.vehicle_no = 2;
        LevelsArchitecture.TruckActivateGamePlay();
        Assert.True(level.vehicles[2].activeSelf && level.RcMainCam.activeSelf);
        level.RobotCamera.SetActive(false);
        LevelsArchitecture.RobotActivateGamePlay();
        Assert.True(level.RobotCamera.activeSelf);

        level.gameObject.SetActive(false);
        Assert.Null(LevelsArchitecture.BikeActivateGamePlay);
        Assert.Null(LevelsArchitecture.RobotActivateGamePlay);
        Assert.Null(LevelsArchitecture.TruckActivateGamePlay);
    }

    /// <summary>
    /// Each row names the parked object that should end hidden on that level; of these rows, only
    /// level 5 also hides the robot motorcycle.
    /// </summary>
    [Theory]
    [InlineData(4, "TruckParked")]
    [InlineData(5, "BikeParked")]
    [InlineData(13, "CarParked")]
    [InlineData(1, "")]
    public void AeroplaneReplacesTheParkedVehicle(int number, string hidden)
    {
        var (level, aero, _) = Level(number);
        var parked = new[] { aero.TruckParked, aero.BikeParked, aero.CarParked };
        aero.gameObject.SendMessage("OnTriggerEnter", level.vehicles[1].GetComponent<Collider>());
        Assert.True(aero.FadeToBlack.activeSelf);
        Engine.Run(3.1f);
        Assert.False(aero.FadeToBlack.activeSelf);
        Assert.All(parked, v => Assert.Equal(v.name != hidden, v.activeSelf));
        Assert.Equal(number != 5, aero.RobotMotorcycle.activeSelf);
        Assert.True(aero.AeroplaneReal.activeSelf && aero.AeroplaneCam.activeSelf && aero.AeroplaneUI.activeSelf);
        Assert.True(aero.Radar.activeSelf && aero.CheckPoints.activeSelf);
        // The aeroplane is placed at AeroplaneStart, child 0 of Airport.
        Assert.Equal(aero.transform.parent.GetChild(0).position, aero.AeroplaneReal.transform.position);
        Assert.False(aero.Main_Map.activeSelf || aero.RccController.activeSelf || aero.gameplayCarButtons.activeSelf);
        Assert.False(aero.Rcc_Cam.activeSelf || aero.CarCanvas.activeSelf || aero.BikeCanvas.activeSelf || aero.gameObject.activeSelf);
    }

    [Fact]
    public void LandingFillsItsBarAndCompletesTheLevel()
    {
        var (level, _, landing) = Level(8);
        var bar = landing.Parking_Gollu;
        var truck = level.vehicles[2].GetComponent<Collider>();
        var robot = level.vehicles[1].GetComponent<Collider>();
        // Only the robot opens the landing bar; the truck's entry is ignored.
        landing.gameObject.SendMessage("OnTriggerEnter", truck);
        Assert.False(bar.activeSelf);
        landing.gameObject.SendMessage("OnTriggerEnter", robot);
        Assert.True(bar.activeSelf);
        Assert.Equal(0, bar.GetComponent<Image>().fillAmount);
        // Each Stay adds 0.01, so 50 Stays give 0.5.
        for (int i = 0; i < 50; i++) landing.gameObject.SendMessage("OnTriggerStay", robot);
        Assert.Equal(0.5f, bar.GetComponent<Image>().fillAmount, 3);
        landing.gameObject.SendMessage("OnTriggerExit", robot);
        Assert.False(bar.activeSelf);
        Assert.Equal(0, bar.GetComponent<Image>().fillAmount);

        // Starting from 0 at 0.01 a Stay, the bar needs about 100 Stays; the loop stops as soon as
        // it reads 1.
        for (int i = 0; i < 101 && bar.GetComponent<Image>().fillAmount < 1; i++) landing.gameObject.SendMessage("OnTriggerStay", robot);
        Assert.Equal(1, bar.GetComponent<Image>().fillAmount);
        // The dialog opens between 0.9 and 1.1 seconds after the bar fills, while Stays are still
        // arriving.
        Engine.Run(0.9f);
        Assert.False(Handler(level).level_complete.activeSelf);
        for (int i = 0; i < 5; i++) landing.gameObject.SendMessage("OnTriggerStay", robot);
        Engine.Run(0.2f);
        Assert.True(Handler(level).level_complete.activeSelf);

        // With the dialog closed and time running again, a further 1.1 seconds without Stays does
        // not reopen it.
        Handler(level).level_complete.SetActive(false);
        Time.timeScale = 1;
        Engine.Run(1.1f);
        Assert.False(Handler(level).level_complete.activeSelf);
    }
}
