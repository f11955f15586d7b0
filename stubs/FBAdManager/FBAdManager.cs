// Stand-in for the Facebook Audience Network ad manager (an ad network, not rebuilt): nothing is
// ever ready or completed; Share logs.
using UnityEngine;

public static class FBAdManager
{
    public static bool isInterstitialAdEnable = true;
    public static bool IsInterstitialVideoReady() { return false; }
    public static bool IsRewardedVideoReady() { return false; }
    public static bool IsCompleteInterstitialVideoPlay() { return false; }
    public static bool IsCompleteRewardedVideoPlay() { return false; }
    public static void LoadInterstitialVideo() { }
    public static void LoadRewardedVideo() { }
    public static void ResetInterstitialVideo() { }
    public static void ResetRewardedVideo() { }
    public static void ShowInterstitialVideo() { }
    public static void ShowRewardedVideo() { }
    public static void Share() { Debug.Log("FBAdManager.Share"); }
}
