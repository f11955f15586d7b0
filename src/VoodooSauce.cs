using FenvaZo;
using UnityEngine;

/// <summary>
/// The game's front to the FenvaZo SDK. On first use it loads the VoodooSettings resource and sets
/// the ads up from it.
/// </summary>
public static class VoodooSauce
{
    private static VoodooSettings settings;

    static void Init()
    {
        if (settings != null)
            return;
        settings = Resources.Load<VoodooSettings>("VoodooSettings");
        CalvoVex.Init();
        CalvoVex.SetAdUnit(AdUnitType.Banner, settings.AdUnits.BannerAdUnit);
        CalvoVex.SetAdUnit(AdUnitType.Interstitial, settings.AdUnits.InterstitialAdUnit);
        CalvoVex.SetAdUnit(AdUnitType.RewardedVideo, settings.AdUnits.RewardedVideoAdUnit);
        CalvoVex.SetInterstitialAdsDisplayConditions(settings.DelayInSecondsBeforeFirstInterstitialAd,
            settings.DelayInSecondsBetweenInterstitialAds, settings.MaxGamesBetweenInterstitialAds);
        if (!UserDefaultsHandler.isAnyIAP_Purchased())
            CalvoVex.ShowBanner(null);
    }

    public static void OnGameStarted()
    {
        Init();
        Debug.Log("VoodooSauce: game started");
    }

    public static void OnGameFinished(int score)
    {
        Init();
        Debug.Log("VoodooSauce: game finished with score " + score);
        CalvoVex.OnGamePlayed();
    }

    /// <summary>
    /// Called once the remove-ads purchase has succeeded.
    /// </summary>
    public static void EnablePremium()
    {
        Init();
        UserDefaultsHandler.saveIAPPurchased();
        CalvoVex.HideBanner();
    }
}
