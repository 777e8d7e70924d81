using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GamePlayTests : SceneTest
{
    /// <summary>
    /// Saves the level number before loading so the scene starts that level. Levels are counted
    /// from 1, but game.Levels is indexed from 0, so Level(3) expects game.Levels[2] to be the live
    /// one.
    /// </summary>
    private static ManagerGame Level(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        return Load<ManagerGame>("GamePlay");
    }
    /// <summary>
    /// Names of the control buttons now showing, in the fixed order Steering, Tilt, Buttons; each
    /// test expects exactly one.
    /// </summary>
    private static string[] ShownControlButtons(ManagerGame game)
    {
        return new[] { game.ButtonSteering, game.ButtonTilt, game.ButtonButtons }.Where(b => b.activeInHierarchy).Select(b => b.name).ToArray();
    }
    /// <summary>
    /// Both RCC_Settings steering flags as one pair, so a single assert compares them.
    /// </summary>
    private static (bool, bool) SteeringWheelAndAccelerometer()
    {
        return (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Fact]
    public void PauseShowsTheFirstReadyAdAndTheBannerAndResumeUndoesIt()
    {
        // Unity Ads stays off, so the AdMob interstitial is the first ready network;
        // BannerView.ready is needed or the banner prints nothing.
        InterstitialAd.ready = HZInterstitialAd.ready = BannerView.ready = true;
        var game = Level(1);
        game.ButtonFunctionPause();
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(game.PanelGamePause.activeInHierarchy);
        Assert.False(game.PanelGamePlay.activeInHierarchy);
        game.ButtonFunctionResume();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(game.PanelGamePlay.activeInHierarchy);
        Assert.False(game.PanelGamePause.activeInHierarchy);
        // Pause prints the interstitial before the banner, and Resume swaps the panels back before
        // hiding the banner. "\r" is stripped so the check holds with either newline convention.
        Assert.EndsWith("AdMob interstitial shown\nAdMob banner shown at Top\nPanelGamePlay shown\nPanelGamePause hidden\nAdMob banner hidden\n",
            Output.ToString().Replace("\r", ""));
    }

    /// <summary>
    /// The ready column names the networks that are ready, matched with Contains. An empty expected
    /// line means nothing shows, as when only Unity is ready for a function that never asks Unity.
    /// </summary>
    [Theory]
    [InlineData("ShowInterstitialAndHeyzapFunc", "Heyzap Unity", "Heyzap interstitial shown")]
    [InlineData("ShowInterstitialAndHeyzapFunc", "Unity", "")]
    [InlineData("ShowUnityAndInterstitialAndHeyzapFunc", "Heyzap Interstitial Unity", "Unity Ads video shown")]
    [InlineData("ShowUnityAndInterstitialAndHeyzapFunc", "Heyzap Interstitial", "AdMob interstitial shown")]
    [InlineData("ShowInterstitialAndUnityAndHeyzapFunc", "Heyzap Interstitial Unity", "AdMob interstitial shown")]
    [InlineData("ShowInterstitialAndUnityAndHeyzapFunc", "Heyzap Unity", "Unity Ads video shown")]
    [InlineData("ShowInterstitialAndUnityAndHeyzapFunc", "Heyzap", "Heyzap interstitial shown")]
    public void EachAdFunctionShowsTheFirstReadyNetworkOfItsName(string function, string ready, string shown)
    {
        Advertisement.ready = ready.Contains("Unity");
        InterstitialAd.ready = ready.Contains("Interstitial");
        HZInterstitialAd.ready = ready.Contains("Heyzap");
        // Called by name through reflection on AdsManager.Instance, which makes itself on first
        // use.
        typeof(AdsManager).GetMethod(function).Invoke(AdsManager.Instance, null);
        // Trim drops the trailing newline, so no output at all equals "".
        Assert.Equal(shown, Output.ToString().Trim());
    }

    [Fact]
    public void TimeOverOffersTheRewardedVideoOnce()
    {
        var game = Level(2);
        // Level 2 lives at index 1; half a second left means the 0.6 second wait crosses zero.
        game.Levels[1].GetComponent<TriggerLevelOver>().LevelTimer = 0.5f;
        Engine.Wait(0.6f);
        Assert.True(game.PanelRewardedVideo.activeInHierarchy);
        Assert.Equal(0.001f, Time.timeScale);
        // Closing the panel by hand and waiting a second shows that LevelOverOnce keeps the offer
        // shut while the timer stays below zero.
        game.PanelRewardedVideo.SetActive(false);
        Engine.Wait(1);
        Assert.False(game.PanelRewardedVideo.activeInHierarchy);
    }

    [Theory]
    [InlineData(true, false, "Unity Ads video shown")]
    [InlineData(false, true, "Heyzap interstitial shown")]
    public void YesWithAReadyVideoGivesTwentySecondsAndResumes(bool unity, bool heyzap, string shown)
    {
        Advertisement.ready = unity;
        HZInterstitialAd.ready = heyzap;
        var game = Level(2);
        var timer = game.Levels[1].GetComponent<TriggerLevelOver>();
        // With 0 left, the next frame opens the offer and sets LevelOverOnce, as a real time-over
        // would before Yes.
        timer.LevelTimer = 0;
        Engine.Frame();
        game.FunctionButtonRewardedVideoYes();
        Assert.Contains(shown, Output.ToString());
        // The timer reads exactly 20 even though that frame had already taken it below 0.
        Assert.Equal(20f, timer.LevelTimer);
        Assert.False(timer.LevelOverOnce);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(game.PanelRewardedVideo.activeInHierarchy);
    }

    [Fact]
    public void YesWithNoVideoOpensTheInternetProblemPanel()
    {
        // SceneTest leaves every network off, so Yes has no video to show.
        var game = Level(2);
        game.FunctionRewardedVideo();
        game.FunctionButtonRewardedVideoYes();
        Assert.True(game.PlaneInternetProblem.activeInHierarchy);
        Assert.False(game.PanelRewardedVideo.activeInHierarchy);
        // Time stays at the paused scale while the problem panel is open.
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void NoEndsInGameOver()
    {
        InterstitialAd.ready = BannerView.ready = true;
        var game = Level(2);
        game.FunctionRewardedVideo();
        game.FunctionButtonRewardedVideoNo();
        Assert.True(game.PanelGameOver.activeInHierarchy);
        Assert.False(game.PanelGamePlay.activeInHierarchy);
        // After No, the banner line comes before the interstitial line, the reverse of the order
        // on pause.
        Assert.EndsWith("AdMob banner shown at Top\nAdMob interstitial shown\n", Output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void TrophyCounterShowsTheCollectedOfTheLevelsCount()
    {
        // Scenes gives level n a trophy count of n + 2 in TrohpiesInLevel, so level 3 expects 5.
        PlayerPrefs.SetInt("Level", 3);
        var trophy = Load<ManagerTrophy>("GamePlay");
        Assert.All(trophy.LevelsFinishPositions, position => Assert.False(position.activeInHierarchy));
        trophy.TrophyCounter = 3;
        // The counter text changes only when a frame runs, not when the field is set.
        Engine.Frame();
        Assert.Equal("Collectables: 3/5", trophy.TextTrophyCounter.text);
    }

    /// <summary>
    /// Each saved control sets the two flags and shows one button: 0 shows Tilt, 1 shows Buttons
    /// and 2 shows Steering, the scheme that the next press moves to.
    /// </summary>
    [Theory]
    [InlineData(0, "ButtonTilt", true, false)]
    [InlineData(1, "ButtonButtons", false, true)]
    [InlineData(2, "ButtonSteering", false, false)]
    public void LevelStartRunsTimeAndSoundAndSetsTheSavedControl(int control, string button, bool steeringWheel, bool accelerometer)
    {
        // Starts paused, so the asserts prove that the level start undoes the pause.
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        PlayerPrefs.SetInt("Control", control);
        var game = Level(5);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal((steeringWheel, accelerometer), SteeringWheelAndAccelerometer());
        Assert.Equal(new[] { button }, ShownControlButtons(game));
    }

    [Fact]
    public void NextStartsTheNextLevelRestartKeepsItAndMainMenuReturns()
    {
        InterstitialAd.ready = true;
        var game = Level(3);
        // Next shows the loading panel at once; the scene is loaded on the following frame, and
        // that load saves level 4.
        game.ButtonFunctionNextLevel();
        Assert.False(game.PanelGamePlay.activeInHierarchy);
        Assert.True(game.PanelLoading.activeInHierarchy);
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        // The reload replaces every live object, so ManagerGame is looked up again instead of
        // reusing game.
        Object.FindObjectOfType<ManagerGame>().ButtonFunctionRestart();
        Engine.Frame();
        game = Object.FindObjectOfType<ManagerGame>();
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.True(game.Levels[3].activeInHierarchy);
        Assert.False(game.PanelLoading.activeInHierarchy);
        game.ButtonFunctionMainMenu();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<ManagerGame>());
        Assert.NotNull(Object.FindObjectOfType<ManagerMainMenu>());
        // Next, Restart and Main Menu together print the interstitial twice.
        Assert.Equal(2, Printed("AdMob interstitial shown"));
    }

    [Fact]
    public void TwentyFramesOfBothContactsCompleteTheLevel()
    {
        PlayerPrefs.SetInt("TotalMoney", 500);
        var game = Level(3);
        var parking = game.Levels[2].GetComponent<ManagerParking>();
        parking.FrontCollider = parking.RearCollider = true;
        // Ten frames with both contacts, then one frame without the rear contact, resets the fill
        // to 0. The count starts over, so 19 more frames leave the level open and the twentieth
        // completes it.
        Engine.Wait(10 * Engine.FrameLength);
        parking.RearCollider = false;
        Engine.Frame();
        Assert.Equal(0f, parking.FillBarParking.fillAmount);
        parking.RearCollider = true;
        Engine.Wait(19 * Engine.FrameLength);
        Assert.False(game.PanelGameComplete.activeInHierarchy);
        Engine.Frame();
        Assert.True(game.PanelGameComplete.activeInHierarchy);
        Assert.False(game.Levels[2].activeInHierarchy);
        // Scenes puts ButtonNextLevel under PanelGameComplete, and Find only sees it while both
        // are active.
        Assert.NotNull(GameObject.Find("ButtonNextLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        // The 500 saved before the level becomes 1500 on completion.
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void CompletingTheLastLevelHidesNext()
    {
        // Level 20 is the last of the 20 levels that Scenes builds.
        var game = Level(20);
        game.FunctionGameComplete();
        Assert.True(game.PanelGameComplete.activeInHierarchy);
        Assert.Null(GameObject.Find("ButtonNextLevel"));
    }

    [Fact]
    public void ControlButtonCyclesTheSchemes()
    {
        var game = Level(1);
        // From the default control 0, each press moves to the next scheme and wraps back to 0
        // after 2.
        foreach (var control in new[] { 1, 2, 0 })
        {
            game.FunctionButtomnControls();
            Assert.Equal(control, PlayerPrefs.GetInt("Control"));
            Assert.Equal((control == 0, control == 1), SteeringWheelAndAccelerometer());
        }
        Assert.Equal(new[] { "ButtonTilt" }, ShownControlButtons(game));
    }

    [Fact]
    public void ResetPutsTheTippedCarBackOnItsWheels()
    {
        var game = Level(1);
        var car = Object.FindObjectOfType<IRDSCar>();
        car.Pitch = 30;
        car.Heading = 45;
        car.Roll = 90;
        game.ButtonFucntionResetPlayerCar();
        // Pitch and roll go to 0, and the heading of 45 is kept.
        Assert.Equal((0f, 45f, 0f), (car.Pitch, car.Heading, car.Roll));
    }
}
