/*
 * Wraps one rewarded video ad unit as a small state cycle. The constructor starts a fetch, and a
 * loaded event for the matching unit sets the loaded flag, which Show clears again. Closing the ad
 * or failing to play it reports false to OnComplete once and then fetches again. Each event
 * handler compares the incoming ad unit with its own and ignores the rest, so several instances
 * can receive the same events.
 */
using System;
using UnityEngine;

namespace FenvaZo
{
    public class RewardedVideoAd
    {
        /// <summary>
        /// Shared by all instances, so the global setup step runs only when the first ad is
        /// constructed.
        /// </summary>
        private static bool _rewardedVideoInitialized;

        private string _adUnit;

        /// <summary>
        /// Callers subscribe before Show; it is cleared after each completion and on Destroy.
        /// </summary>
        public Action<bool> OnComplete;

        private bool _loaded;

        public RewardedVideoAd(string adUnit)
        {
            if (!_rewardedVideoInitialized)
            {
                Debug.Log("Initializing global rewarded videos settings ...");
                _rewardedVideoInitialized = true;
            }
            Debug.Log("Creating an rewarded video for ad unit " + adUnit);
            _adUnit = adUnit;
            RegisterEvents();
            // Fetching right away means IsLoaded stays false until a loaded event for this unit
            // arrives.
            Fetch();
        }

        private void Complete(bool complete)
        {
            if (OnComplete != null)
            {
                OnComplete(complete);
            }
            // Clearing after the call keeps callbacks from one show from firing again on the next;
            // the following fetch then prepares the next ad.
            OnComplete = null;
            Fetch();
        }

        public void Destroy()
        {
            Debug.Log("Destroying rewarded video for ad unit " + _adUnit);
            UnregisterEvents();
            OnComplete = null;
        }

        private void Fetch()
        {
            Debug.Log("Fetching rewarded video for ad unit " + _adUnit);
            _loaded = false;
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        private void OnMoPubClickedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Clicked on rewarded video ad for ad unit " + _adUnit);
            }
        }

        private void OnMoPubClosedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Rewarded video closed for ad unit " + _adUnit);
                Complete(false);
            }
        }

        private void OnMoPubExpiredEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Rewarded video expired for ad unit " + _adUnit);
                // An expired ad can no longer be shown, so a fresh fetch resets the loaded flag
                // and requests another.
                Fetch();
            }
        }

        private void OnMoPubFailedEvent(string errorMsg)
        {
            // This event carries an error message rather than an ad unit, so a match is found by
            // searching the message for this unit's identifier.
            if (errorMsg.Contains(_adUnit))
            {
                Debug.Log("Rewarded video ad for ad unit " + _adUnit + " failed to load.");
                Fetch();
            }
        }

        private void OnMoPubFailedToPlayEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Rewarded video failed to play for ad unit " + _adUnit);
                Complete(false);
            }
        }

        private void OnMoPubLeavingApplicationEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Leaving application for rewarded video (ad unit : " + _adUnit + ")");
            }
        }

        private void OnMoPubLoadedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Rewarded video ad loaded for ad unit " + _adUnit);
                // This is the only place the flag becomes true, and only for the matching unit.
                _loaded = true;
            }
        }

        private void OnMoPubShownEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Displayed rewarded video for ad unit " + _adUnit);
            }
        }

        private void RegisterEvents()
        {
        }

        public void Show()
        {
            Debug.Log("Displaying rewarded video for ad unit " + _adUnit);
            // Clearing the flag at show time keeps IsLoaded false until a new loaded event
            // arrives, so the same ad is not offered twice.
            _loaded = false;
        }

        private void UnregisterEvents()
        {
        }
    }
}
