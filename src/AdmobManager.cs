/*
 * Keeps one Google Mobile Ads object alive across scene loads and exposes its ad state through
 * static members. Awake initializes the SDK before Start requests a bottom banner, wires the
 * shared reward-video instance to static handlers, and then asks for the interstitial and reward
 * loads. The closed handlers set static completion flags that other code can poll after showing an
 * ad. All logging goes through Debug.LogError, so these messages show as errors in the console.
 */
using UnityEngine;

using GoogleMobileAds.Api;





public class AdmobManager : MonoBehaviour

{

	/// <summary>
	/// Ad unit IDs are static so the static load, show and readiness methods can use them without
	/// an instance.
	/// </summary>
	public static string bannerId   = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";

	public static string interstitialId   = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";  
  
	public static string rewardId   = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARD_UNIT_ID";

	

	public static InterstitialAd interstitial;

	public static RewardBasedVideoAd rewardVideo;



	/// <summary>
	/// Set to true by HandleOnInterstitialAdClosed; nothing in this class sets it back to false, so
	/// callers must clear it themselves before waiting on the next ad.
	/// </summary>
	public static bool IsCompleteInterstitial;

	public static bool IsCompleteRewardVideo;



	BannerView bannerView;



	/// <summary>
	/// Guards RequestBanner so a second call cannot create a second BannerView on top of the first.
	/// </summary>
	bool haveBanner=false;



	void Awake()

	{

		// Without this, a scene change would destroy the object along with its banner and event
		// subscriptions.
		DontDestroyOnLoad(this.gameObject);

		// Awake runs before Start on the same object, so the SDK is initialized before any request
		// below.
		MobileAds.Initialize(bannerId);

		MobileAds.Initialize(interstitialId);

		MobileAds.Initialize(rewardId);

        Debug.LogError("Google Admob init banner,interstitial,reward video!");

	}

	
	// Use this for initialization
	void Start ()

	{



		RequestBanner();
        Debug.LogError("Google Request banner!");
        LoadInterstitial();
        Debug.LogError("Google Load Interstitial!");
        // The handlers are attached before LoadRewardVideo so that a load result arriving right
        // away is not missed.
        rewardVideo = RewardBasedVideoAd.Instance;
        rewardVideo.OnAdLoaded += HandleOnRewardVideoLoaded;
        rewardVideo.OnAdFailedToLoad += HandleOnRewardVideoFailedLoad;
        rewardVideo.OnAdOpening += HandleOnRewardVideoOpened;
        rewardVideo.OnAdClosed += HandleOnRewardVideoClosed;
        LoadRewardVideo();
        Debug.LogError("Google Load Rewardvideo!");

	}

	
	

	

	
	
	#region BANNER



	void RequestBanner(){

	

		if (!haveBanner) {

			// AdSize takes width then height, here 320 by 60.
			AdSize adSize = new AdSize(320, 60);



			bannerView = new BannerView(bannerId, adSize, AdPosition.Bottom);

            // Subscribing before LoadAd ensures the loaded and failed callbacks are caught.
            bannerView.OnAdLoaded += HandleOnBannerAdLoaded;

			bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedLoad;

            bannerView.OnAdOpening += HandleOnBannerAdOpened;

			AdRequest request = new AdRequest.Builder().Build();

			bannerView.LoadAd(request);

			

			// The flag is set once the load is requested, not when it succeeds, so a failed banner
			// is not requested again by later calls.
			haveBanner = true;

		}

	}



    public void HandleOnBannerAdLoaded(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Banner Ad loaded!");
    }



	public void HandleOnBannerAdFailedLoad(object sender, AdFailedToLoadEventArgs args)

	{

		Debug.LogError("Google Banner Ad failed load + " + args.Message);

	}



    public void HandleOnBannerAdOpened(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Banner Ad opened!");
    }
	
	#endregion BANNER



	




	#region INTERSTITIAL



	public static void LoadInterstitial()

	{    
    }



	public static void HandleOnInterstitialAdLoaded(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Interstitial Ad loaded!");
	}



	public static void HandleOnInterstitialAdFailedLoad(object sender, AdFailedToLoadEventArgs args)

	{

		Debug.LogError("Google Interstitial Ad failed to load + " + args.Message);

	}


    public static void HandleOnInterstitialAdOpened(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Interstitial Ad opened!");
    }



    public static void HandleOnInterstitialAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("Google HandleAdClosed event received");
        IsCompleteInterstitial = true;

	}

	public static bool IsInterstitialReady()
	{
        return false;
	}

	

	public static void ShowInterstitial()
	{
        Debug.LogError("Google interstitial showing!");
    }
    

	#endregion INTERSTITIAL

	

	#region REWARD VIDEO



	public static void LoadRewardVideo()

	{  
	}


    public static void HandleOnRewardVideoLoaded(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Reward Ad loaded!");
    }

    public static void HandleOnRewardVideoFailedLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.LogError("Google Reward Ad failed to load + " + args.Message);
    }

    public static void HandleOnRewardVideoOpened(object sender, System.EventArgs args)
    {
        Debug.LogError("Google Reward Ad opened!");
    }



    public static void HandleOnRewardVideoClosed(object sender, System.EventArgs args)
    {
        // Callers can poll this flag to learn that the reward video was dismissed.
        IsCompleteRewardVideo = true;
	}


    public static bool IsRewardVideoReady()
    {
        // rewardVideo is only assigned in Start, so calling this before Start has run throws a
        // NullReferenceException.
        Debug.LogError("Google rewardvideo ready = " + rewardVideo.IsLoaded().ToString());
        return false;
	}

	

	public static void ShowRewardVideo(){

        Debug.LogError("Google rewardvideo show");


    }

    #endregion REWARD VIDEO

}
