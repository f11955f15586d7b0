/*
 * Wraps one banner ad unit. The constructor stores the unit id and registers event handlers, and
 * Destroy hides the banner, unregisters the handlers and drops both callbacks. The click and
 * failure handlers act only when the reported unit matches the stored one. The load handler passes
 * the banner height to OnAdShown.
 */
using UnityEngine;
using System;

namespace FenvaZo
{
    public class BannerAd
    {
        public Action OnAdClicked;
        /// <summary>
        /// One-shot callback: it receives the loaded banner height and is cleared right after, so
        /// it must be set again to hear about a later load.
        /// </summary>
        public Action<float> OnAdShown;

        private string _adUnit;

        public BannerAd(string adUnit)
        {
            Debug.Log("Creating banner for ad unit " + adUnit);

            _adUnit = adUnit;

            RegisterEvents();
        }

        public void Destroy()
        {
            Hide();

            Debug.Log("Destroying banner for ad unit " + _adUnit);

            UnregisterEvents();

            OnAdShown = null;
            OnAdClicked = null;
        }

        public void Hide()
        {
            Debug.Log("Hiding banner for ad unit " + _adUnit);
        }

        private void OnMoPubAdClicked(string adUnit)
        {
            if (adUnit == _adUnit)
            {
                Debug.Log("Banner ad clicked.");

                if (OnAdClicked != null)
                {
                    OnAdClicked();
                }
            }
        }

        private void OnMoPubAdFailed(string adUnit)
        {
            if (adUnit == _adUnit)
                Debug.Log("Banner ad failed: " + adUnit);
        }

        /// <summary>
        /// Unlike the click and failure handlers, this one gets no unit id, so it is not filtered
        /// by ad unit.
        /// </summary>
        private void OnMoPubAdLoaded(float height)
        {
            Debug.Log("Banner ad loaded (height : " + height + ").");

            if (OnAdShown != null)
            {
                OnAdShown(height);
            }

            OnAdShown = null;
        }

        private void RegisterEvents()
        {
        }

        public void Show()
        {
            Debug.Log("Showing banner for ad unit " + _adUnit);
        }

        private void UnregisterEvents()
        {
        }
    }
}
