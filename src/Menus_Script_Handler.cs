/*
 * Drives the main menu. It unlocks level buttons from saved progress and switches between the
 * main, level-selection and free-mode panels. It starts a level by writing Selected_level, plus
 * the free-mode flags in GameConstatns, to shared state, then loads scene index 2 after a 5-second
 * loading screen. Banners, level-start interstitials and rewarded videos are skipped once
 * RemoveAds is 1. A completed rewarded video, delivered through the subscribed ad event, starts
 * the level chosen in WatchVideo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class Menus_Script_Handler : MonoBehaviour 
{

    public GameObject PlayButton;
    public GameObject inAppSheet;
    public GameObject RemoveAdsButton;

    public GameObject loadingScreenObject;

    public GameObject main_menu_screen;
    public GameObject level_selection;
    public GameObject restore;
    public GameObject Free_Mode;
    public GameObject[] level;

    /// <summary>
    /// Saved unlock count, capped at 15 in levelCheck.
    /// </summary>
    public int playerPrefUnlockValue;

    Color aplhaValue;
    Image img;

    public soundManagerGamePlay soundManagerGamePlayhandler;

    public GameObject MMSound;
    public GameObject LsSound;

    public AudioSource ButtonClick;

    public GameObject RateusDialoge;
    public GameObject Setting;
    public GameObject aboutus;

    public int LevelNo;
    public bool inLevelSelection;

    public bool usingSingle_LoadingScreen;

    void OnEnable()
    {
        // The handler runs for any rewarded-video completion raised while this menu is enabled. It
        // plays whatever LevelNo WatchVideo set last.
        ConsoliAds.onRewardedVideoAdCompletedEvent += OnUnlockLevelRewardedVideo;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= OnUnlockLevelRewardedVideo;
    }

    void Awake()
    {
        // Cleared on entering the menu. WatchVideo sets it, and PlayLevel and PlayLevelFreeMode
        // clear it again, but PlayWatchVedioLevel does not.
        GlobalVariables.isWatchVideoLevel = false;
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAdsButton.SetActive(false);
        }

        inLevelSelection = true;
        level_selection_initaliztion();
        GameAnalytics.NewDesignEvent("UINavigation:MainMenu:ScreenOpned");
    }

    void Start()
    {
        
        // WaitForSeconds uses scaled time, so a time scale of 0 would stall WaitForSceneLoad.
        // Resetting it to 1 here prevents that.
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowBanner(0);
        }

        soundManagerGamePlayhandler.PlayMainMenuMusic();
    }

    

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);

        yield return new WaitForSeconds(2);

        GameObject.Find("FB_Canvas").GetComponent<Canvas>().enabled = true;

    }

    void Update()
    {

        // The back key on the main menu panel only shows an interstitial. Nothing else happens
        // here.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (main_menu_screen.activeSelf)
            {
                ConsoliAds.Instance.ShowInterstitial(0);
            }
        }

    }

    public void rateUSButton()
    {

        RateusDialoge.SetActive(true);


    }

        
    public void SettingClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        Setting.SetActive(true);


    }

    public void SettingClickedOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        Setting.SetActive(false);


    }

    public void AboutUsOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        aboutus.SetActive(false);


    }

    public void AboutUsClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        aboutus.SetActive(true);


    }

    public void RemoveAdsButtonPressed(string removeAd)
    {
        IAPPlugin.BuyProduct(removeAd);
    }

    public void UnlockAllButtonPressed(string unlocklevel)
    {
        IAPPlugin.BuyProduct(unlocklevel);
    }

    public void playButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.MainMenuMusic.Stop();

        soundManagerGamePlayhandler.PlaySelectionScreenMusic();

        main_menu_screen.SetActive(false);
        Free_Mode.SetActive(false);
        level_selection.SetActive(true);
    }

    public void level_selection_initaliztion()
    {
        print("i was here");
        Time.timeScale = 1;

        levelCheck();

    }

    /// <summary>
    /// Enables the first N level buttons and hides their first two children, where N is the saved
    /// unlockLevel (default 1) capped at 15. For example, with unlockLevel 3, level[0] to level[2]
    /// become playable. The level array needs at least N entries, and buttons beyond N keep their
    /// scene state.
    /// </summary>
    public void levelCheck()
    {
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);

        if (playerPrefUnlockValue > 15)
        {
            playerPrefUnlockValue = 15;
        }

        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Button>().interactable = true;
            level[i].transform.GetChild(0).gameObject.SetActive(false);
            level[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void PlayLevel(int levelNumber)
    {
        GlobalVariables.isWatchVideoLevel = false;
        soundManagerGamePlayhandler.playButtonClickedSound();

        loadingScreenObject.SetActive(true);
        // FB_Canvas must exist and be active. GameObject.Find only returns active objects, and a
        // null result throws on GetComponent.
        GameObject.Find("FB_Canvas").GetComponent<Canvas>().enabled = true;

        GameConstatns.IsFreeMode = false;

        // The next scene reads this key in LevelsArchitecture and Parking.
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        StartCoroutine(WaitForSceneLoad());

        GameAnalytics.NewDesignEvent("UINavigation:LevelSelectionScreen:" + levelNumber + ":btnclicked");

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(5);
        }
    }

    public void backButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.PlayMainMenuMusic();
        soundManagerGamePlayhandler.StopSelectionScreenMusic();


        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        Free_Mode.SetActive(false);

        inLevelSelection = false;
    }
    
    public void PlayLevelFreeMode(int levelNumber)
    {
        GlobalVariables.isWatchVideoLevel = false;
        soundManagerGamePlayhandler.playButtonClickedSound();
        loadingScreenObject.SetActive(true);
        GameObject.Find("FB_Canvas").GetComponent<Canvas>().enabled = true;

        // Selected_level chooses the scene setup, while FreeModeLevelNumber keeps the button's own
        // number. Free mode 2 stores Selected_level 6 but FreeModeLevelNumber 2, and
        // LevelsArchitecture.Start checks FreeModeLevelNumber 4 to switch to the truck.
        PlayerPrefs.SetInt("Selected_level", levelNumber);

        if (levelNumber == 1)
        {

        }
        else if (levelNumber == 2)
        {
            PlayerPrefs.SetInt("Selected_level",6);
        }
        else if (levelNumber == 3)
        {

        }

     

        GameConstatns.IsFreeMode = true;
        GameConstatns.FreeModeLevelNumber = levelNumber;

        StartCoroutine(WaitForSceneLoad());
        GameAnalytics.NewDesignEvent("UINavigation:Free_mode:LevelSelectionScreen:" + levelNumber + ":btnclicked");
    }
    public void FreeModeClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        main_menu_screen.SetActive(false);
        level_selection.SetActive(false);

        Free_Mode.SetActive(true);
        inLevelSelection = false;
    }

    public void WatchVideo(int value)
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Debug.Log("watch video clicked");
        // Only remembers the level and requests the video; the level itself starts from
        // OnUnlockLevelRewardedVideo. With RemoveAds set no video is requested, so no completion
        // event follows from this call.
        LevelNo = value;

        GlobalVariables.isWatchVideoLevel = true;

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.LoadRewarded(4);
            ConsoliAds.Instance.ShowRewardedVideo(4);
        }

        GameAnalytics.NewDesignEvent("UINavigation:MainMenuScreen:UnlockLevelRewarded:watchvideo_btnClicked");



    }


	public void OnUnlockLevelRewardedVideo()
	{
		PlayWatchVedioLevel();
        GameAnalytics.NewDesignEvent("RewardedVideo:MainMenuScreen:UnlockLevelRewarded:VideoCompleted");

    }


	public void PlayWatchVedioLevel()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();

        loadingScreenObject.SetActive(true);
        GameObject.Find("FB_Canvas").GetComponent<Canvas>().enabled = true;

        // A watched level is played by the story rules, as in PlayLevel.
        GameConstatns.IsFreeMode = false;

        // Uses the LevelNo stored by WatchVideo.
        PlayerPrefs.SetInt("Selected_level", LevelNo);
        StartCoroutine(WaitForSceneLoad());

    }


     #region PrivacyPolicy
    //$$$$$$$$$$$$ Privacy Policy
    public void PolicyButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
		Application.OpenURL("http://studio.example/privacy-policy/");
    }

    /// <summary>
    /// Like PolicyButton, this opens an external page. It also logs a design event, as youtube
    /// does.
    /// </summary>
    public void facebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
        GameAnalytics.NewDesignEvent("UINavigation:MainMenu:FacebookBtnClicked");

    }

    public void youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
        GameAnalytics.NewDesignEvent("UINavigation:MainMenu:YoutubebtnClicked");

    }

    //$$$$$$$$$$$$ Privacy Policy end



    #endregion

    #region scene load
      public IEnumerator WaitForSceneLoad()
    {
        // Every play method ends here. The loading screen stays up for 5 seconds of scaled time
        // before scene index 2 starts loading in the background.
        yield return new WaitForSeconds(5);
        Application.LoadLevelAsync(2);
    }
    #endregion
}
