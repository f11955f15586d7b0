/*
 * Component that survives scene loads and initializes the Unity Ads service with a static game id
 * when it wakes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{

    public static string gameId = "YOUR_UNITY_ADS_GAME_ID";
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Initialize the Ads service:
        Advertisement.Initialize(gameId);
    }

    public static bool IsUnityAdReady()
    {
        return false;
    }

    public static void ShowUnityAd()
    {

    }
}
