/*
 * Drives the MainMenu scene's ManagerMainMenu and ManagerLevelSelection, checking splash timing,
 * Back and Escape navigation, the settings toggles and the prefs they save, level lock images,
 * opened links and the level buttons. Escape stands for the back key: the key is pressed and then
 * one frame runs, so it counts during exactly that frame.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
    private static void Escape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
    }

    [Fact]
    public void SplashShowsTheMenuAfterTwoSecondsAndFirstLaunchTurnsSoundOn()
    {
        // Starts paused so the test shows that a first launch turns sound on.
        AudioListener.pause = true;
        var menu = Load<ManagerMainMenu>("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstUse"));
        Assert.False(AudioListener.pause);
        // At 1.9 seconds the splash is still up; 0.2 seconds later, past 2 seconds, the menu
        // shows.
        Engine.Wait(1.9f);
        Assert.True(menu.PanelLoading.activeInHierarchy);
        Assert.False(menu.PanelMainMenu.activeInHierarchy);
        Engine.Wait(0.2f);
        Assert.False(menu.PanelLoading.activeInHierarchy);
        Assert.True(menu.PanelMainMenu.activeInHierarchy);
    }

    [Fact]
    public void BackAndEscapeWalkBackAndAskForAnInterstitial()
    {
        InterstitialAd.ready = true;
        var menu = Load<ManagerMainMenu>("MainMenu");
        // Waits past the 2 second splash.
        Engine.Wait(2.1f);
        menu.FunctionButtonSettings();
        menu.ButtonFunctionChangeLanguage();
        Escape();
        Assert.True(menu.PanelSettings.activeInHierarchy);
        menu.FunctionButtonBack();
        Assert.True(menu.PanelMainMenu.activeInHierarchy);
        menu.FunctionButtonPlay();
        // Opens level selection by hand so that Back has to step back to vehicle selection.
        menu.PanelVehicleSelection.SetActive(false);
        menu.PanelLevelSelection.SetActive(true);
        menu.FunctionButtonBack();
        Assert.True(menu.PanelVehicleSelection.activeInHierarchy);
        // From vehicle selection, two presses reach the exit confirmation and a third closes it.
        Escape();
        Escape();
        Assert.True(menu.PanelExitConfirmation.activeInHierarchy);
        Assert.False(menu.PanelMainMenu.activeInHierarchy);
        Escape();
        Assert.True(menu.PanelMainMenu.activeInHierarchy);
        Assert.False(menu.PanelExitConfirmation.activeInHierarchy);
        menu.FunctionButtonExit();
        menu.FunctionButtonNo();
        Assert.True(menu.PanelMainMenu.activeInHierarchy);
        // Seven of the steps above each print one interstitial line.
        Assert.Equal(7, Printed("AdMob interstitial shown"));
        menu.FunctionButtonExit();
        menu.FunctionButtonYes();
        // Yes on exit calls Application.Quit, which Engine records.
        Assert.True(Engine.QuitCalled);
    }

    /// <summary>
    /// With no saved control, Steering is checked; an unknown value such as 7 checks Buttons, the
    /// same as 2.
    /// </summary>
    [Theory]
    [InlineData(null, "ToggleSteering")]
    [InlineData(1, "ToggleTilt")]
    [InlineData(2, "ToggleButtons")]
    [InlineData(7, "ToggleButtons")]
    public void SettingsCheckTheToggleOfTheSavedControl(int? control, string toggle)
    {
        if (control != null)
        {
            PlayerPrefs.SetInt("Control", control.Value);
        }
        var menu = Load<ManagerMainMenu>("MainMenu");
        menu.FunctionButtonSettings();
        var toggles = new[] { menu.ToggleSteering, menu.ToggleTilt, menu.ToggleButtons };
        Assert.Equal(new[] { toggle }, toggles.Where(t => t.GetComponent<Toggle>().isOn).Select(t => t.name));
    }

    [Fact]
    public void SettingsFollowAndSaveSound()
    {
        // FirstUse is already set, so this is not a first launch, Sound stays unset, and sound
        // starts paused.
        PlayerPrefs.SetInt("FirstUse", 1);
        var menu = Load<ManagerMainMenu>("MainMenu");
        Assert.True(AudioListener.pause);
        menu.FunctionButtonSettings();
        Assert.True(menu.ToggleSoundOff.GetComponent<Toggle>().isOn);
        Assert.False(menu.ToggleSoundOn.GetComponent<Toggle>().isOn);
        menu.FunctionToggleSoundSwitch(true);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        menu.FunctionToggleControls(1);
        // 3 is not a scheme, so the saved control stays 1.
        menu.FunctionToggleControls(3);
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
    }

    [Fact]
    public void LockImageIsHiddenExactlyWhileThePreviousLevelIsDone()
    {
        // The lock of level n follows the pref of level n - 1. On the odd pass, Level2 is not
        // done, so LevelLockImage3 shows, and Level1 is done, so LevelLockImage2 hides.
        var levels = Load<ManagerLevelSelection>("MainMenu");
        // Odd levels done, then even ones, so that each lock is hidden once and shown again.
        foreach (int odd in new[] { 1, 0 })
        {
            for (int level = 1; level <= 20; level++)
            {
                PlayerPrefs.SetInt("Level" + level, level % 2 == odd ? 1 : 0);
            }
            // One frame makes the images follow the new prefs.
            Engine.Frame();
            for (int level = 2; level <= 20; level++)
            {
                var image = (GameObject)typeof(ManagerLevelSelection).GetField("LevelLockImage" + level).GetValue(levels);
                Assert.Equal(level % 2 == odd, image.activeInHierarchy);
            }
        }
    }

    [Fact]
    public void LinksOpenTheirAddress()
    {
        var menu = Load<ManagerMainMenu>("MainMenu");
        menu.GameAdvertisementLinksFunc("https://example.com/ad");
        menu.FunctionButtonMoreGames();
        // GamePlay needs a saved level to start.
        PlayerPrefs.SetInt("Level", 1);
        Load<ManagerGame>("GamePlay").ButtonFunctionMoreGames();
        var opened = Output.ToString().Split('\n').Where(line => line.StartsWith("Opened ")).ToList();
        Assert.Equal(3, opened.Count);
        Assert.Equal("Opened https://example.com/ad", opened[0]);
        // The More Games buttons in both scenes open the same address.
        Assert.Equal(opened[1], opened[2]);
    }

    [Fact]
    public void EachLevelButtonShowsLoadingAndStartsOnlyItsLevel()
    {
        for (int level = 1; level <= 20; level++)
        {
            var levels = Load<ManagerLevelSelection>("MainMenu");
            Engine.Wait(2.1f);
            // The level buttons are named Level01 to Level20.
            typeof(ManagerLevelSelection).GetMethod("Level" + level.ToString("00")).Invoke(levels, null);
            Assert.True(levels.PanelLoading.activeInHierarchy);
            Engine.Frame();
            var game = Object.FindObjectOfType<ManagerGame>();
            Assert.Equal(new[] { level - 1 }, Enumerable.Range(0, 20).Where(i => game.Levels[i].activeInHierarchy));
            Assert.Contains("Analytics NewLevelStarted: Level Number = " + level + "\n", Output.ToString().Replace("\r", ""));
            // Clears the output so the next pass's analytics check sees only its own lines.
            Output.GetStringBuilder().Clear();
        }
    }
}
