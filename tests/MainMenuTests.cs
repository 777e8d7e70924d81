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
    public void BackAndEscapeWalkBackAndAskForAnInterstitial()
    {
        InterstitialAd.ready = true;
        var menu = Load<ManagerMainMenu>("MainMenu");
        Engine.Wait(2.1f);
        menu.FunctionButtonSettings();
        menu.ButtonFunctionChangeLanguage();
        Escape();
        Assert.True(menu.PanelSettings.activeInHierarchy);
        menu.FunctionButtonBack();
        Assert.True(menu.PanelMainMenu.activeInHierarchy);
        menu.FunctionButtonPlay();
        menu.PanelVehicleSelection.SetActive(false);
        menu.PanelLevelSelection.SetActive(true);
        menu.FunctionButtonBack();
        Assert.True(menu.PanelVehicleSelection.activeInHierarchy);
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
        Assert.Equal(7, Output.ToString().Split('\n').Count(line => line == "AdMob interstitial shown"));
        menu.FunctionButtonExit();
        menu.FunctionButtonYes();
        Assert.True(Engine.QuitCalled);
    }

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
        menu.FunctionToggleControls(3);
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
    }

    [Fact]
    public void LockImageIsHiddenExactlyWhileThePreviousLevelIsDone()
    {
        var levels = Load<ManagerLevelSelection>("MainMenu");
        for (int level = 1; level < 20; level += 2)
        {
            PlayerPrefs.SetInt("Level" + level, 1);
        }
        PlayerPrefs.SetInt("Level20", 1);
        Engine.Frame();
        foreach (var field in typeof(ManagerLevelSelection).GetFields().Where(f => f.Name.StartsWith("LevelLockImage")))
        {
            int level = int.Parse(field.Name.Substring("LevelLockImage".Length));
            Assert.Equal(level % 2 == 1, ((GameObject)field.GetValue(levels)).activeInHierarchy);
        }
    }
}
