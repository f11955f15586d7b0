/*
 * Static front for three ad formats (one banner, one interstitial and one rewarded video), each
 * bound to an ad unit string through SetAdUnit, which destroys the previous ad object before
 * creating a new one. Show calls first check that the ad exists and is loaded. Interstitials also
 * consult the display conditions object, so SetInterstitialAdsDisplayConditions must run before
 * OnGamePlayed is called or ShowInterstitial gets past its load check. When an ad is shown, the
 * caller's completion callback is attached to the ad's event; when no ad is shown, the callback is
 * invoked at once so the caller's flow continues.
 */
using System;
using UnityEngine;

namespace FenvaZo
{
    static class CalvoVex
    {
        private static BannerAd _bannerAd;

        private static InterstitialAd _interstitialAd;

        private static RewardedVideoAd _rewardedVideoAd;

        /// <summary>
        /// Decides whether enough time or games have passed for another interstitial; null until
        /// SetInterstitialAdsDisplayConditions is called.
        /// </summary>
        private static InterstitialAdDisplayConditions _interstitialAdDisplayConditions;

        public static void HideBanner()
        {
            if (_bannerAd != null)
            {
                Debug.Log("Hiding banner ...");
                _bannerAd.Hide();
            }
        }

        public static void Init()
        {
            Debug.Log("Initializing Ads ...");
        }

        public static bool IsRewardedVideoAvailable()
        {
            // True only when a rewarded video object exists and it has received a loaded event for
            // its own ad unit.
            return (_rewardedVideoAd != null && _rewardedVideoAd.IsLoaded());
        }

        public static void OnGamePlayed()
        {
            // Feeds the game count used by the display conditions, and throws a
            // NullReferenceException if the conditions were never set.
            _interstitialAdDisplayConditions.GamePlayed();
        }

        public static void SetAdUnit(AdUnitType adUnitType, string adUnit)
        {
            switch (adUnitType)
            {
                case AdUnitType.Banner:
                    UpdateBannerAdUnit(adUnit);
                    break;
                case AdUnitType.Interstitial:
                    UpdateInterstitialAdUnit(adUnit);
                    break;
                // Any AdUnitType other than Banner and Interstitial is routed to the rewarded
                // video unit.
                default:
                    UpdateRewardedVideoAdUnit(adUnit);
                    break;
            }
        }

        public static void SetInterstitialAdsDisplayConditions(int delayInSecondsBeforeFirstInterstitialAd, int delayInSecondsBetweenInterstitialAds, int maxGamesBetweenInterstitialAds)
        {
            Debug.Log("Setting interstitial ad display conditions to : " + delayInSecondsBeforeFirstInterstitialAd + "s before the first interstitial, " + delayInSecondsBetweenInterstitialAds + "s OR " + maxGamesBetweenInterstitialAds + " max games between two interstitial ads.");
            // Replaces any earlier conditions object, so whatever counts the old object held are
            // discarded.
            _interstitialAdDisplayConditions = new InterstitialAdDisplayConditions(delayInSecondsBeforeFirstInterstitialAd, delayInSecondsBetweenInterstitialAds, maxGamesBetweenInterstitialAds);
        }

        public static void ShowBanner(Action<float> onBannerDisplayed)
        {
            if (_bannerAd != null)
            {
                Debug.Log("Showing banner ...");
                // The callback is added to the banner's shown event before Show, so it can receive
                // the float value the banner passes when it appears.
                _bannerAd.OnAdShown += onBannerDisplayed;
                _bannerAd.Show();
            }
        }

        public static void ShowInterstitial(Action onComplete)
        {
            if (_interstitialAd == null)
            {
                Debug.Log("No registered interstitial ad unit.");
            }
            else if (!_interstitialAd.IsLoaded)
            {
                Debug.Log("Interstitial ad is not loaded yet.");
            }
            else if (!_interstitialAdDisplayConditions.AreConditionsMet())
            {
                Debug.Log("Interstitial ad display conditions not met.");
            }
            else
            {
                Debug.Log("Displaying an interstitial ad ...");
                if (onComplete != null)
                {
                    _interstitialAd.OnComplete += onComplete;
                }
                _interstitialAd.Show();
                // The conditions are told about the display as soon as Show is called, before the
                // ad has completed.
                _interstitialAdDisplayConditions.InterstitialDisplayed();
                return;
            }
            // Reached in every branch where no ad was shown, so the callback runs immediately and
            // callers waiting on it still proceed.
            if (onComplete != null)
            {
                onComplete();
            }
        }

        public static void ShowRewardedVideo(Action<bool> onComplete)
        {
            if (_rewardedVideoAd == null)
            {
                Debug.Log("No registered rewarded video ad unit.");
            }
            else if (!_rewardedVideoAd.IsLoaded())
            {
                Debug.Log("Rewarded video ad is not loaded yet.");
            }
            else
            {
                Debug.Log("Displaying a rewarded video ad ...");
                if (onComplete != null)
                {
                    // RewardedVideoAd clears OnComplete after invoking it, so this subscription
                    // lasts for one show only.
                    _rewardedVideoAd.OnComplete += onComplete;
                }
                _rewardedVideoAd.Show();
                return;
            }
            if (onComplete != null)
            {
                // Reports false, the same value the ad itself reports when it is closed or fails
                // to play.
                onComplete(false);
            }
        }

        private static void UpdateBannerAdUnit(string adUnit)
        {
            // The old ad is destroyed and dropped before the new unit is checked, so a null or
            // empty unit leaves this format with no ad at all.
            if (_bannerAd != null)
            {
                _bannerAd.Destroy();
                _bannerAd = null;
            }
            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Banner ad unit is empty, no banners will be fetched or displayed.");
                return;
            }
            _bannerAd = new BannerAd(adUnit);
        }

        private static void UpdateInterstitialAdUnit(string adUnit)
        {
            // Same destroy-then-check order as for banners, so an empty unit disables
            // interstitials.
            if (_interstitialAd != null)
            {
                _interstitialAd.Destroy();
                _interstitialAd = null;
            }
            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Interstitial ad unit is empty, no interstitial ad will be fetched or displayed.");
                return;
            }
            _interstitialAd = new InterstitialAd(adUnit);
        }

        private static void UpdateRewardedVideoAdUnit(string adUnit)
        {
            // Same destroy-then-check order as for banners, so an empty unit disables rewarded
            // videos.
            if (_rewardedVideoAd != null)
            {
                _rewardedVideoAd.Destroy();
                _rewardedVideoAd = null;
            }
            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Rewarded video ad unit is empty, no rewarded video ad will be fetched or displayed.");
                return;
            }
            _rewardedVideoAd = new RewardedVideoAd(adUnit);
        }
    }
}
