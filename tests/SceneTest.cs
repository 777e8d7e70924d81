using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved prefs and no ad ready, and reads what the game prints.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.ready = HZInterstitialAd.ready = InterstitialAd.ready = BannerView.ready = false;
        Scenes.Register();
        Console.SetOut(Output);
    }
    /// <summary>
    /// How many times the game printed the line.
    /// </summary>
    protected int Printed(string line)
    {
        return Output.ToString().Split('\n').Count(printed => printed == line);
    }
    /// <summary>
    /// Loads the scene, runs its first frame and returns its live T.
    /// </summary>
    protected static T Load<T>(string scene) where T : MonoBehaviour
    {
        Engine.Load(scene);
        Engine.Frame();
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
