/*
 * The three kinds of ad unit: banner, interstitial and rewarded video.
 */
namespace FenvaZo
{
    public enum AdUnitType
    {
        Banner,
        Interstitial,
        RewardedVideo
    }
}
