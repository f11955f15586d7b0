using System;
using UnityEngine;

/// <summary>
/// Shows rewarded videos for the screens that give coins, lives or boosts, and tells them through
/// two static events when a video is completed or closed. One instance lives across scenes.
/// </summary>
public class AdDisplayer : MonoBehaviour
{
    public static AdDisplayer Instance { get; private set; }

    public static event Action CompleteRewardedAdToEarnCoins;
    public static event Action CompleteRewardedAdClosed;

    // Coins given for a video watched to earn coins.
    public int rewardedCoins = 400;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static bool IsAdRemoved()
    {
        return UserDefaultsHandler.isAnyIAP_Purchased();
    }

    public static bool IsRewardedAdReady()
    {
        return BaiduVideoAD.Instance.IsLoaded;
    }

    /// <summary>
    /// Does nothing when no video is ready.
    /// </summary>
    public void ShowRewardedAdToEarnCoins()
    {
        if (IsRewardedAdReady())
        {
            BaiduVideoAD.Instance.ShowAD(OnRewardedAdCompleted, OnRewardedAdClosed);
        }
    }

    void OnRewardedAdCompleted()
    {
        if (CompleteRewardedAdToEarnCoins != null)
            CompleteRewardedAdToEarnCoins();
    }

    void OnRewardedAdClosed()
    {
        if (CompleteRewardedAdClosed != null)
            CompleteRewardedAdClosed();
    }
}
