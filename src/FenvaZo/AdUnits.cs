/*
 * Serializable holder for the three ad unit identifiers (banner, interstitial and rewarded video),
 * editable in the Unity inspector. The constructor sets all three together, overwriting the
 * empty-string defaults.
 */
using UnityEngine;
using System;

namespace FenvaZo
{
    [System.Serializable]
    class AdUnits
    {
        [Tooltip("Leave blank if you don't want banner ads in your game")]
        public string BannerAdUnit = string.Empty;
        [Tooltip("Leave blank if you don't want interstitial ads in your game")]
        public string InterstitialAdUnit = string.Empty;
        [Tooltip("Leave blank if you don't want rewarded video ads in your game")]
        public string RewardedVideoAdUnit = string.Empty;

        public AdUnits(string bannerAdUnit, string interstitialAdUnit, string rewardedVideoAdUnit)
        {
            BannerAdUnit = bannerAdUnit;
            InterstitialAdUnit = interstitialAdUnit;
            RewardedVideoAdUnit = rewardedVideoAdUnit;
        }
    }
}
