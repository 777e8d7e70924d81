/*
 * Runs one gameplay scene. On start it unpauses time and audio, shows only the gameplay panel, and
 * applies the saved steering mode to RCC_Settings and to the matching control button. It also
 * activates the level root chosen by the 1-based "Level" preference. UI buttons and other scripts
 * then call its public methods to pause, resume, finish, fail or retry. Each of these swaps
 * panels, sets Time.timeScale and AudioListener.pause together, and calls AdsManager. Progress
 * crosses scene loads only through PlayerPrefs: "NextBtnPressed" makes the next Start advance
 * "Level", and completion writes the "LevelN" flag that the level-selection screen reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
public class ManagerGame : MonoBehaviour
{
    [Header("Add Canvas Objects Here")]
    [Space(10)]
    public GameObject PanelGamePlay;
    public GameObject PanelGamePause;
    public GameObject PanelGameComplete;
    public GameObject PanelGameOver;
    public GameObject PanelRewardedVideo;
    public GameObject PlaneInternetProblem;
    public GameObject PanelLoading;
    public GameObject ButtonSteering;
    public GameObject ButtonTilt;
    public GameObject ButtonButtons;
    [Header("Add Main Camera Here")]
    [Space(10)]
    public GameObject MainCamera;
    [Header("Add Level Starting Positions Here")]
    [Space(10)]
    public List<GameObject> Levels;
    /// <summary>
    /// Set true when the pause, complete, game-over or connection panel opens, and false on resume
    /// or when the rewarded-video prompt appears.
    /// </summary>
    private bool AdBool;
    // Use this for initialization
    void Start()
    {
        // Time.timeScale and AudioListener.pause are global and outlive a scene load, so a reload
        // after pause, completion or game over would otherwise start frozen and muted.
        AudioListener.pause = false;
        Time.timeScale = 1f;
        PanelGamePlay.SetActive(true);
        PanelGamePause.SetActive(false);
        PanelGameComplete.SetActive(false);
        PanelGameOver.SetActive(false);
        PanelLoading.SetActive(false);
        PanelRewardedVideo.SetActive(false);
        // An unset key reads as 0, so the steering wheel is the default mode. A stored value
        // outside 0 to 2 matches no branch, which leaves RCC_Settings and the three buttons as the
        // scene set them.
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            ButtonSteering.SetActive(false);
            // The button shown is the mode that the next press of FunctionButtomnControls switches
            // to: wheel shows Tilt, tilt shows Buttons, and buttons shows Steering.
            ButtonTilt.SetActive(true);
            ButtonButtons.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            ButtonSteering.SetActive(false);
            ButtonTilt.SetActive(false);
            ButtonButtons.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Control") == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            ButtonSteering.SetActive(true);
            ButtonTilt.SetActive(false);
            ButtonButtons.SetActive(false);
        }
        // Every level root is switched off first, so at most the one matched below stays active.
        for (int i = 0; i < Levels.Count; i++)
        {
            Levels[i].SetActive(false);
        }
        // The flag is written by ButtonFunctionNextLevel just before it reloads this scene. For
        // example, a stored Level of 4 becomes 5 here, and clearing the flag stops a later Restart
        // from advancing again.
        if (PlayerPrefs.GetInt("NextBtnPressed") == 1)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            PlayerPrefs.SetInt("NextBtnPressed", 0);
        }
        for (int i = 0; i < Levels.Count; i++)
        {
            // Level is 1-based, so Level 3 activates Levels[2]. A Level of 0 or one above
            // Levels.Count activates nothing.
            if (PlayerPrefs.GetInt("Level") == i + 1)
            {
                Levels[i].SetActive(true);
            }
        }

        // Reports the level after any increment above, so it names the level actually being
        // played.
        Analytics.CustomEvent ("NewLevelStarted", new Dictionary<string, object>
        {
            { "Level Number", PlayerPrefs.GetInt("Level") },
        });
        
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void ButtonFucntionResetPlayerCar()
    {
        IRDSStatistics.GetCurrentCar().FlipCar();
    }

    public void HideNativeAD()
    {
    }

    public void ButtonFunctionResume()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        PanelGamePlay.SetActive(true);
        PanelGamePause.SetActive(false);
        AdBool = false;
        AdsManager.Instance.HideBanner();
    }
    public void ButtonFunctionPause()
    {
        // Scales game time to a thousandth rather than zero, which makes physics and time-based
        // timers crawl. ButtonFunctionResume restores 1.
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        PanelGamePlay.SetActive(false);
        PanelGamePause.SetActive(true);
        if (!AdBool)
        {
            AdBool = true;
        }
        // The interstitial and the top banner are requested on every pause. Resume hides the
        // banner again.
        AdsManager.Instance.ShowUnityAndInterstitialAndHeyzapFunc();
        AdsManager.Instance.ShowBannerAtTop();

    }
    public void ButtonFunctionRestart()
    {
        // Only the four main panels are hidden, so the loading panel is turned on afterwards.
        // Because no NextBtnPressed flag is set, the reload replays the same Level.
        SetAllPanelsFalse();
        PanelLoading.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowInterstitialAndHeyzapFunc();
        SceneManager.LoadScene("GamePlay");
    }


    public void ButtonFunctionMainMenu()
    {
        SetAllPanelsFalse();
        PanelLoading.SetActive(true);
        AdsManager.Instance.ShowInterstitialAndHeyzapFunc();
        SceneManager.LoadScene("MainMenu");
    }
    public void ButtonFunctionNextLevel()
    {
        SetAllPanelsFalse();
        PanelLoading.SetActive(true);
        // This flag is consumed by the next Start, which increments Level once and then clears it.
        PlayerPrefs.SetInt("NextBtnPressed", 1);
        SceneManager.LoadScene("GamePlay");

    }
    public void ButtonFunctionMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Obsarix");
    }
    public void FunctionGameComplete()
    {
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        // All level roots are deactivated so that the finished level stops running behind the
        // completion panel.
        for (int i = 0; i < Levels.Count; i++)
        {
            Levels[i].SetActive(false);
        }
        PanelGamePlay.SetActive(false);
        PanelGameComplete.SetActive(true);
        // Writes the unlock key for the finished level. For example, Level 3 stores "Level3" = 1,
        // which ManagerLevelSelection reads to hide LevelLockImage4.
        PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("Level"), 1);
        // On the last level, such as Level 20 with 20 entries in Levels, the next-level button is
        // hidden. GameObject.Find returns only active objects, so PanelGameComplete has to be
        // activated first.
        if (Levels.Count == PlayerPrefs.GetInt("Level"))
        {
            GameObject.Find("ButtonNextLevel").SetActive(false);
        }
        // Each completion adds 1000 to the saved total, including replays of a level already
        // finished.
        PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + 1000);
        if (!AdBool)
        {
            AdBool = true;
            
        }
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowUnityAndInterstitialAndHeyzapFunc();
    }
    public void FunctionGameOver()
    {
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        PanelGamePlay.SetActive(false);
        PanelGameOver.SetActive(true);
        if (!AdBool)
        {
            AdBool = true;
        }
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowInterstitialAndUnityAndHeyzapFunc();
    }
    public void FunctionInternetProblem()
    {
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        // Time and audio stay paused. Nothing in this class hides this panel or resumes play.
        PlaneInternetProblem.SetActive(true);
        if (!AdBool)
        {
            AdBool = true;
        }
    }
    public void FunctionRewardedVideo()
    {
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        PanelRewardedVideo.SetActive(true);
        // Clearing AdBool here means that the later call to FunctionGameOver from the No button
        // sets it true again.
        AdBool = false;
    }
    /// <summary>
    /// Cycles the control mode using whichever button is visible: Steering saves 0 (wheel), Tilt
    /// saves 1 (accelerometer), and Buttons saves 2. It uses the same mapping and button visibility
    /// that Start applies on the next load. activeInHierarchy is false while the button's panel is
    /// hidden, and then nothing changes.
    /// </summary>
    public void FunctionButtomnControls()
    {
        if (ButtonSteering.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 0);
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            ButtonSteering.SetActive(false);
            ButtonTilt.SetActive(true);
        }
        else if (ButtonTilt.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 1);
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            ButtonTilt.SetActive(false);
            ButtonButtons.SetActive(true);
        }
        else if (ButtonButtons.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 2);
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            ButtonButtons.SetActive(false);
            ButtonSteering.SetActive(true);
        }
    }
    public void FunctionButtonRewardedVideoYes()
    {
        // The Advertisement ad is tried first, then the HZInterstitialAd one. If neither is ready,
        // the prompt falls through to the connection panel.
        if (Advertisement.IsReady())
        {
            AdsManager.Instance.ShowUnityAdd();
            // Gives the current level root (index Level - 1) a fresh 20-second TriggerLevelOver
            // timer and clears LevelOverOnce, so that the level can end again later. Then play
            // resumes at normal speed.
            Levels[PlayerPrefs.GetInt("Level") - 1].GetComponent<TriggerLevelOver>().LevelTimer = 20.0f;
            Levels[PlayerPrefs.GetInt("Level") - 1].GetComponent<TriggerLevelOver>().LevelOverOnce = false;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            PanelRewardedVideo.SetActive(false);
        }
        else if (Heyzap.HZInterstitialAd.IsAvailable())
        {
          
                AdsManager.Instance.ShowHeyzappadd();
                Levels[PlayerPrefs.GetInt("Level") - 1].GetComponent<TriggerLevelOver>().LevelTimer = 20.0f;
                Levels[PlayerPrefs.GetInt("Level") - 1].GetComponent<TriggerLevelOver>().LevelOverOnce = false;
                Time.timeScale = 1f;
                AudioListener.pause = false;
                PanelRewardedVideo.SetActive(false);
            
            
        }
        else
        {
            Debug.Log("Ad Failed");
            PanelRewardedVideo.SetActive(false);
            // Keeps the game paused behind the connection panel instead of resuming.
            FunctionInternetProblem();
        }

    }
    public void FunctionButtonRewardedVideoNo()
    {
        PanelRewardedVideo.SetActive(false);
        // Declining the offer goes straight to the normal game-over flow, which shows its own ads.
        FunctionGameOver();
    }
    /// <summary>
    /// PanelLoading, PanelRewardedVideo and PlaneInternetProblem are left as they are.
    /// </summary>
    public void SetAllPanelsFalse()
    {
        PanelGamePlay.SetActive(false);
        PanelGamePause.SetActive(false);
        PanelGameComplete.SetActive(false);
        PanelGameOver.SetActive(false);
    }
}
