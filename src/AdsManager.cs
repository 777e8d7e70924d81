using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Heyzap;
/// <summary>
/// The one ad manager of the run, kept across scene loads. Each Show...Func name lists ad networks
/// in order of preference: the first with an ad ready shows it, and nothing shows when none has.
/// "Interstitial" is AdMob's, "Unity" a Unity Ads video, "Heyzap" a Heyzap interstitial.
/// </summary>
public class AdsManager : MonoBehaviour
{
    private static AdsManager _instance;
    private readonly InterstitialAd _interstitial = new InterstitialAd();
    private readonly BannerView _banner = new BannerView(AdPosition.Top);

    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("AdsManager").AddComponent<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    public void ShowUnityAdd()
    {
        Advertisement.Show();
    }
    public void ShowHeyzappadd()
    {
        HZInterstitialAd.Show();
    }
    public void ShowInterstitialAndHeyzapFunc()
    {
        if (_interstitial.IsLoaded())
        {
            _interstitial.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            ShowHeyzappadd();
        }
    }
    public void ShowUnityAndInterstitialAndHeyzapFunc()
    {
        if (Advertisement.IsReady())
        {
            ShowUnityAdd();
        }
        else
        {
            ShowInterstitialAndHeyzapFunc();
        }
    }
    public void ShowInterstitialAndUnityAndHeyzapFunc()
    {
        if (_interstitial.IsLoaded())
        {
            _interstitial.Show();
        }
        else if (Advertisement.IsReady())
        {
            ShowUnityAdd();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            ShowHeyzappadd();
        }
    }
    public void ShowBannerAtTop()
    {
        _banner.Show();
    }
    public void HideBanner()
    {
        _banner.Hide();
    }
}
