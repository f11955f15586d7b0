using UnityEngine;

namespace FenvaZo
{
    /// <summary>
    /// The SDK's settings asset, loaded from Resources as "VoodooSettings".
    /// </summary>
    public class VoodooSettings : ScriptableObject
    {
        [Tooltip("Names of the A/B tests running in this build")]
        public string[] RunningABTests = new string[0];

        [Tooltip("Leave blank if you don't want banner ads in your game")]
        public string BannerAdUnit = string.Empty;
        [Tooltip("Leave blank if you don't want interstitial ads in your game")]
        public string InterstitialAdUnit = string.Empty;
        [Tooltip("Leave blank if you don't want rewarded video ads in your game")]
        public string RewardedVideoAdUnit = string.Empty;

        public int DelayInSecondsBeforeFirstInterstitialAd = 30;
        public int DelayInSecondsBetweenInterstitialAds = 30;
        public int MaxGamesBetweenInterstitialAds = 3;
    }
}
