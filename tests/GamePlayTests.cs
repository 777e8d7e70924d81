using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GamePlayTests : SceneTest
{
    private static ManagerGame Level(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        return Load<ManagerGame>("GamePlay");
    }

    [Fact]
    public void PauseShowsTheFirstReadyAdAndTheBannerAndResumeUndoesIt()
    {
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
        Assert.EndsWith("AdMob interstitial shown\nAdMob banner shown at Top\nPanelGamePlay shown\nPanelGamePause hidden\nAdMob banner hidden\n",
            Output.ToString().Replace("\r", ""));
    }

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
        typeof(AdsManager).GetMethod(function).Invoke(AdsManager.Instance, null);
        Assert.Equal(shown, Output.ToString().Trim());
    }

    [Fact]
    public void TimeOverOffersTheRewardedVideoOnce()
    {
        var game = Level(2);
        game.Levels[1].GetComponent<TriggerLevelOver>().LevelTimer = 0.5f;
        Engine.Wait(0.6f);
        Assert.True(game.PanelRewardedVideo.activeInHierarchy);
        Assert.Equal(0.001f, Time.timeScale);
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
        timer.LevelTimer = 0;
        Engine.Frame();
        game.FunctionButtonRewardedVideoYes();
        Assert.Contains(shown, Output.ToString());
        Assert.Equal(20f, timer.LevelTimer);
        Assert.False(timer.LevelOverOnce);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(game.PanelRewardedVideo.activeInHierarchy);
    }

    [Fact]
    public void YesWithNoVideoOpensTheInternetProblemPanel()
    {
        var game = Level(2);
        game.FunctionRewardedVideo();
        game.FunctionButtonRewardedVideoYes();
        Assert.True(game.PlaneInternetProblem.activeInHierarchy);
        Assert.False(game.PanelRewardedVideo.activeInHierarchy);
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
        Assert.EndsWith("AdMob banner shown at Top\nAdMob interstitial shown\n", Output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void TrophyCounterShowsTheCollectedOfTheLevelsCount()
    {
        PlayerPrefs.SetInt("Level", 3);
        var trophy = Load<ManagerTrophy>("GamePlay");
        Assert.All(trophy.LevelsFinishPositions, position => Assert.False(position.activeInHierarchy));
        trophy.TrophyCounter = 3;
        Engine.Frame();
        Assert.Equal("Collectables: 3/5", trophy.TextTrophyCounter.text);
    }
}
