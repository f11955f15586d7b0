/*
 * Tracks one interstitial ad unit through fetch, load and close. The constructor registers event
 * handlers and starts a fetch, which clears IsLoaded until a matching loaded event sets it.
 * Closing the ad runs Complete, which fires OnComplete once and then fetches again, and expired or
 * failed events also refetch. Each handler ignores events whose unit (or, for failures, whose
 * error message) does not match this unit.
 */
using UnityEngine;
using System;

namespace FenvaZo
{
    public class InterstitialAd
    {
        public bool IsLoaded { get; private set; }

        public Action OnAdClicked;
        /// <summary>
        /// Cleared after each completion, so callers must set it again before every Show.
        /// OnAdClicked, by contrast, stays attached until Destroy.
        /// </summary>
        public Action OnComplete;

        private string _adUnit;

        public InterstitialAd(string adUnit)
        {
            Debug.Log("Creating an interstitial for ad unit " + adUnit);

            _adUnit = adUnit;

            RegisterEvents();
            Fetch();
        }

        private void Complete()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }

            // Without this line, closing a later ad would call the same completion handler again.
            OnComplete = null;

            Fetch();
        }

        public void Destroy()
        {
            Debug.Log("Destroying interstitial for ad unit " + _adUnit);

            UnregisterEvents();

            OnComplete = null;
            OnAdClicked = null;
        }

        private void Fetch()
        {
            Debug.Log("Fetching interstitial for ad unit " + _adUnit);

            IsLoaded = false;
        }

        private void OnMoPubClickedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Interstitial ad clicked for ad unit " + _adUnit);

                if (OnAdClicked != null)
                {
                    OnAdClicked();
                }
            }
        }

        private void OnMoPubClosedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Interstitial ad for ad unit " + _adUnit + " displayed succesfully.");

                Complete();
            }
        }

        private void OnMoPubExpiredEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Interstitial ad for ad unit " + _adUnit + " expired. Reloading ...");

                Fetch();
            }
        }

        private void OnMoPubFailedEvent(string errorMsg)
        {
            // Failures carry an error message rather than a unit id, so the match is a substring
            // test on the message.
            if (errorMsg.Contains(_adUnit))
            {
                Debug.Log("Interstitial ad for ad unit " + _adUnit + " failed to load.");

                Fetch();
            }
        }

        private void OnMoPubLoadedEvent(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Interstitial ad loaded for ad unit " + _adUnit);

                IsLoaded = true;
            }
        }

        private void RegisterEvents()
        {
        }

        public void Show()
        {
            Debug.Log("Displaying interstitial for ad unit " + _adUnit);
        }

        public void UnregisterEvents()
        {
        }
    }
}
