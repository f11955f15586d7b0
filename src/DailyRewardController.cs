using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The daily gift: one reward a day, its amount drawn from a range. The day of the last collection
/// is kept in PlayerPrefs.
/// </summary>
public class DailyRewardController : MonoBehaviour
{
    public static DailyRewardController Instance { get; private set; }

    public static string LastRewardKey = "DailyRewardLastTime";

    public int minReward = 50;
    public int maxReward = 150;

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

    public bool CanRewardNow()
    {
        if (!PlayerPrefs.HasKey(LastRewardKey))
            return true;
        DateTime last = DateTime.ParseExact(PlayerPrefs.GetString(LastRewardKey), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        return last.Date < DateTime.Now.Date;
    }

    /// <summary>
    /// Both bounds are included.
    /// </summary>
    public int GetRandomReward()
    {
        return UnityEngine.Random.Range(minReward, maxReward + 1);
    }

    public void rewardCollected()
    {
        PlayerPrefs.SetString(LastRewardKey, DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
    }
}
