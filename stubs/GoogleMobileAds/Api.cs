// Stand-in for the Google Mobile Ads plug-in (an ad network, not rebuilt): initialising logs, and
// every load fails with a "no fill" message, as with no network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public enum AdPosition { Top, Bottom, Center }

    public static class MobileAds
    {
        public static void Initialize(string appId) { Debug.Log("MobileAds initialized with " + appId); }
    }

    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Each LoadAd here calls this at once, so loads always fail with "No fill" and the other
        /// events never fire, whereas the real SDK loads over the network and reports later.
        /// </summary>
        protected void Fail()
        {
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }
    }

    public class BannerView : AdBase
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        public void LoadAd(AdRequest request) { Fail(); }
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { Fail(); }
        public bool IsLoaded() { return false; }
        public void Show() { }
        public void Destroy() { }
    }

    public class RewardBasedVideoAd : AdBase
    {
        static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
        public static RewardBasedVideoAd Instance { get { return instance; } }
        public void LoadAd(AdRequest request, string adUnitId) { Fail(); }
        public bool IsLoaded() { return false; }
        public void Show() { }
    }
}
