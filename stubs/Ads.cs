// Stand-ins for the ad and analytics SDKs that the game calls: Unity Ads, Heyzap, AdMob (Google
// Mobile Ads) and Unity Analytics. No ad network can be reached here, so a network has an ad ready
// only while its `ready` setting is true; what is shown is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;

        public static bool IsReady()
        {
            return ready;
        }
        public static void Show()
        {
            Engine.Print("Unity Ads video shown");
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Engine.Print("Analytics " + customEventName + ": " + string.Join(", ", eventData.Select(e => e.Key + " = " + e.Value)));
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool ready;

        public static bool IsAvailable()
        {
            return ready;
        }
        public static void Show()
        {
            Engine.Print("Heyzap interstitial shown");
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public static bool ready;

        public bool IsLoaded()
        {
            return ready;
        }
        public void Show()
        {
            Engine.Print("AdMob interstitial shown");
        }
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        public static bool ready;
        private readonly AdPosition _position;
        private bool _shown;

        public BannerView(AdPosition position)
        {
            _position = position;
        }
        public void Show()
        {
            if (ready)
            {
                Engine.Change(ref _shown, true, "AdMob banner shown at " + _position);
            }
        }
        public void Hide()
        {
            Engine.Change(ref _shown, false, "AdMob banner hidden");
        }
    }
}
