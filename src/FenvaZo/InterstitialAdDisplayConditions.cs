/*
 * Decides when an interstitial ad may show, timing everything with Time.realtimeSinceStartup from
 * the moment the object is built. The caller asks AreConditionsMet, reports each finished game
 * through GamePlayed, and reports each shown ad through InterstitialDisplayed.
 * InterstitialDisplayed restarts both the clock and the game count. Before the first ad, only the
 * start delay counts.
 */
using UnityEngine;

namespace FenvaZo
{
    /// <summary>
    /// When an interstitial may show: the first one only after the first delay, then each one after
    /// the delay between ads or after the maximum number of games, whichever comes first.
    /// </summary>
    class InterstitialAdDisplayConditions
    {
        private readonly int _delayInSecondsBeforeFirstInterstitialAd;
        private readonly int _delayInSecondsBetweenInterstitialAds;
        private readonly int _maxGamesBetweenInterstitialAds;

        /// <summary>
        /// Set once in the constructor, and the first-ad delay is measured from here.
        /// </summary>
        private readonly float _startTime;
        private float _lastInterstitialTime;
        private bool _interstitialDisplayed;
        private int _gamesPlayed;

        public InterstitialAdDisplayConditions(int delayInSecondsBeforeFirstInterstitialAd, int delayInSecondsBetweenInterstitialAds, int maxGamesBetweenInterstitialAds)
        {
            _delayInSecondsBeforeFirstInterstitialAd = delayInSecondsBeforeFirstInterstitialAd;
            _delayInSecondsBetweenInterstitialAds = delayInSecondsBetweenInterstitialAds;
            _maxGamesBetweenInterstitialAds = maxGamesBetweenInterstitialAds;
            _startTime = Time.realtimeSinceStartup;
        }

        public bool AreConditionsMet()
        {
            float now = Time.realtimeSinceStartup;
            if (!_interstitialDisplayed)
                return now - _startTime >= _delayInSecondsBeforeFirstInterstitialAd;
            // With 30 seconds and 3 games, an ad shown at t = 100 allows the next one at t = 130,
            // or sooner once three games have been reported.
            return now - _lastInterstitialTime >= _delayInSecondsBetweenInterstitialAds
                || _gamesPlayed >= _maxGamesBetweenInterstitialAds;
        }

        public void GamePlayed()
        {
            _gamesPlayed++;
        }

        public void InterstitialDisplayed()
        {
            _interstitialDisplayed = true;
            _lastInterstitialTime = Time.realtimeSinceStartup;
            _gamesPlayed = 0;
        }
    }
}
