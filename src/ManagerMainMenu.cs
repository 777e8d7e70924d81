/*
 * Runs the main menu. It shows a loading panel for about two seconds before revealing the main
 * menu, and saves the sound and control choices to PlayerPrefs for the gameplay scene to read.
 * Back navigation, from either Escape or the back button, walks a fixed chain of panels and asks
 * AdsManager for an interstitial after each step. On first launch it sets sound on and records
 * that the first launch has happened.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ManagerMainMenu : MonoBehaviour {

    [Header("Add Canvas Objects Here")]
    [Space(10)]
    public GameObject PanelLoading;
    public GameObject PanelExitConfirmation;
    public GameObject PanelMainMenu;
    public GameObject PanelVehicleSelection;
    public GameObject PanelLevelSelection;
    public GameObject PanelSettings;
    public GameObject PanelLanguage;

    public GameObject ToggleButtons;
    public GameObject ToggleSteering;
    public GameObject ToggleTilt;
    public GameObject ToggleSoundOn;
    public GameObject ToggleSoundOff;

    /// <summary>
    /// Counts down from 2 seconds in Update. Once it drops below zero, _timerLessThanZero stops the
    /// countdown so the panel swap happens only once.
    /// </summary>
    private float _timer;
    private bool _timerLessThanZero;
    // Use this for initialization
    void Start()
    {
        // Restores normal time, because a gameplay scene can load this menu while time is still
        // scaled to 0.001.
        Time.timeScale = 1;
        _timer = 2.0f;
        _timerLessThanZero = false;
        PanelLoading.SetActive(true);
        PanelMainMenu.SetActive(false);
        FunctionSetAllPanelsInactive();
        // A missing "FirstUse" key reads as 0. Sound values other than 0 or 1 leave
        // AudioListener.pause as it is.
        if (PlayerPrefs.GetInt("FirstUse") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.pause = false;
            PlayerPrefs.SetInt("FirstUse", 1);
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // With a typical 60 fps frame time of about 0.0167 s, the 2.0 s timer passes zero after
        // roughly 120 frames.
        if (!_timerLessThanZero)
        {
            _timer -= Time.deltaTime;
            if (_timer < 0)
            {
                PanelLoading.SetActive(false);
                PanelMainMenu.SetActive(true);
                _timerLessThanZero = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The first active panel in this order wins: main goes to exit confirmation, settings
            // to main, language to settings, vehicle selection to main, level selection to vehicle
            // selection, and exit confirmation back to main.
            if (PanelMainMenu.gameObject.activeInHierarchy)
            {
                PanelExitConfirmation.SetActive(true);
                PanelMainMenu.SetActive(false);
            }
            else if (PanelSettings.gameObject.activeInHierarchy)
            {
                PanelMainMenu.SetActive(true);
                PanelSettings.SetActive(false);
            }
            else if (PanelLanguage.gameObject.activeInHierarchy)
            {
                PanelSettings.SetActive(true);
                PanelLanguage.SetActive(false);
            }
            else if (PanelVehicleSelection.gameObject.activeInHierarchy)
            {
                PanelMainMenu.SetActive(true);
                PanelVehicleSelection.SetActive(false);
            }
            else if (PanelLevelSelection.gameObject.activeInHierarchy)
            {
                PanelVehicleSelection.SetActive(true);
                PanelLevelSelection.SetActive(false);
            }
            else if (PanelExitConfirmation.gameObject.activeInHierarchy)
            {
                PanelMainMenu.SetActive(true);
                PanelExitConfirmation.SetActive(false);
            }
            // This runs on every Escape press, even when no panel matched.
            AdsManager.Instance.ShowInterstitialAndHeyzapFunc();
        }
        // While loading is visible, the four sub-panels are forced off every frame, so nothing can
        // be opened behind it.
        if (PanelLoading.gameObject.activeInHierarchy)
        {
            FunctionSetAllPanelsInactive();
        }
    }
    public void FunctionButtonPlay()
    {
        PanelMainMenu.SetActive(false);
        PanelVehicleSelection.SetActive(true);
    }
    public void FunctionButtonSettings()
    {
        PanelSettings.SetActive(true);
        PanelMainMenu.SetActive(false);
        // Selects the toggle that matches the saved control value. Any value outside 0 to 2, which
        // cannot come from the unset default of 0, selects the Buttons toggle.
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            ToggleSteering.GetComponent<Toggle>().isOn = true;
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            ToggleTilt.GetComponent<Toggle>().isOn = true;
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            ToggleButtons.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            ToggleButtons.GetComponent<Toggle>().isOn = true;
        }
        // If the sound value is neither 0 nor 1, both toggles keep their current state.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            ToggleSoundOn.GetComponent<Toggle>().isOn = true;
            ToggleSoundOff.GetComponent<Toggle>().isOn = false;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            ToggleSoundOn.GetComponent<Toggle>().isOn = false;
            ToggleSoundOff.GetComponent<Toggle>().isOn = true;
        }
    }
    /// <summary>
    /// Stores only 0, 1 or 2 and ignores any other value. ManagerGame.Start maps these to wheel,
    /// tilt and buttons.
    /// </summary>
    public void FunctionToggleControls(int Control)
    {
        if (Control == 0)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
        else if (Control == 1)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
        else if (Control == 2)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
    }
    public void FunctionToggleSoundSwitch(bool Switch)
    {
        if (Switch)
        {
            AudioListener.pause = false;
            // Convert.ToInt32 turns true into 1 and false into 0, which are the values Start and
            // FunctionButtonSettings test.
            PlayerPrefs.SetInt("Sound", Convert.ToInt32(Switch));
        }
        else
        {
            AudioListener.pause = true;
            PlayerPrefs.SetInt("Sound", Convert.ToInt32(Switch));
        }
        Debug.Log("Sound Paused " + Switch);
    }
    public void ButtonFunctionChangeLanguage()
    {
        PanelSettings.SetActive(false);
        PanelLanguage.SetActive(true);
    }
    public void FunctionButtonMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Obsarix");
    }
    public void FunctionButtonExit()
    {
        PanelExitConfirmation.SetActive(true);
        PanelMainMenu.SetActive(false);
    }
    /// <summary>
    /// Follows the same chain as Escape, minus the exit-confirmation step. With that panel open, no
    /// branch matches and only the interstitial request runs.
    /// </summary>
    public void FunctionButtonBack()
    {
        if (PanelMainMenu.gameObject.activeInHierarchy)
        {
            PanelExitConfirmation.SetActive(true);
            PanelMainMenu.SetActive(false);
        }
        else if (PanelSettings.gameObject.activeInHierarchy)
        {
            PanelMainMenu.SetActive(true);
            PanelSettings.SetActive(false);
        }
        else if (PanelLanguage.gameObject.activeInHierarchy)
        {
            PanelSettings.SetActive(true);
            PanelLanguage.SetActive(false);
        }
        else if (PanelVehicleSelection.gameObject.activeInHierarchy)
        {
            PanelMainMenu.SetActive(true);
            PanelVehicleSelection.SetActive(false);
        }
        else if (PanelLevelSelection.gameObject.activeInHierarchy)
        {
            PanelVehicleSelection.SetActive(true);
            PanelLevelSelection.SetActive(false);
        }
        AdsManager.Instance.ShowInterstitialAndHeyzapFunc();
    }
    public void FunctionButtonYes()
    {
        Application.Quit();
    }
    public void FunctionButtonNo()
    {
        PanelMainMenu.SetActive(true);
        PanelExitConfirmation.SetActive(false);
        AdsManager.Instance.ShowInterstitialAndHeyzapFunc();
    }
    /// <summary>
    /// PanelMainMenu, PanelExitConfirmation and PanelLoading are not touched, so callers manage
    /// those themselves.
    /// </summary>
    public void FunctionSetAllPanelsInactive()
    {
        PanelLanguage.SetActive(false);
        PanelSettings.SetActive(false);
        PanelVehicleSelection.SetActive(false);
        PanelLevelSelection.SetActive(false);
    }

    public void GameAdvertisementLinksFunc(string url)
    {
        Application.OpenURL(url);
    }

    public void FunctionButtonGarage()
    {
        PanelMainMenu.SetActive(false);
        PanelVehicleSelection.SetActive(true);
    }

}
