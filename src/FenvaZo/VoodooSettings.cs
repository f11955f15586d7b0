using UnityEngine;

namespace FenvaZo
{
    /// <summary>
    /// The SDK's settings asset, loaded from Resources as "VoodooSettings".
    /// </summary>
    class VoodooSettings : ScriptableObject
    {
        [Tooltip("Names of the A/B tests running in this build")]
        public string[] RunningABTests = new string[0];

        public AdUnits AdUnits = new AdUnits(string.Empty, string.Empty, string.Empty);

        public int DelayInSecondsBeforeFirstInterstitialAd = 30;
        public int DelayInSecondsBetweenInterstitialAds = 30;
        public int MaxGamesBetweenInterstitialAds = 3;
    }
}
