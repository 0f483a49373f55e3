// Stand-in for Google Mobile Ads (namespace GoogleMobileAds.Api). No ad server: every request fills at
// once; a shown ad raises its events on the next frame, and a destroyed ad raises nothing.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs { }

    static class Ad
    {
        // Plays a loaded ad: it is no longer loaded, and its events come on the next frame.
        internal static void Play(ref bool loaded, string kind, Action events)
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log(kind + " ad shown");
            PlayerLoop.nextFrame.Add(events);
        }
    }

    public class InterstitialAd
    {
        bool loaded, destroyed;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request)
        {
            loaded = !destroyed;
            Debug.Log("Interstitial ad loaded");
        }
        public bool IsLoaded() { return loaded; }
        public void Show() => Ad.Play(ref loaded, "Interstitial", () => { if (!destroyed) OnAdClosed?.Invoke(this, EventArgs.Empty); });
        public void Destroy() { destroyed = true; loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() => Ad.Play(ref loaded, "Rewarded", () =>
        {
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        });
    }
}
