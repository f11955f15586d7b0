/*
 * Runs the start, gameplay and game-over screens of the scene and the rewarded and interstitial ad
 * flows that hang off them. Start shows or hides the daily free-wheel button by date and applies
 * saved settings. clickTapToStart swaps the start UI for the gameplay UI. gameOver saves score and
 * gems, then builds the game-over panel, moves the saved level progress bar forward and may
 * schedule a level-up. Ad completions arrive either as static flags that Update polls each frame
 * or as callbacks and AdDisplayer events, and the shared videoType field decides which reward a
 * generic completion or close event grants.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMobile;
using TinyLocalization;
using UnityEngine.UI;
using Facebook.Unity;
using DG.Tweening;
using UnityEngine.Advertisements;

/// <summary>
/// Most methods use the inspector references below without null checks, so each one used by a
/// called method must be assigned.
/// </summary>
public class UIManager : MonoBehaviour
{

	/// <summary>
	/// The game-over panel. Its Button is made non-interactable in showGameOverUI and turned back
	/// on two seconds later by DelayShowTapStartAgain.
	/// </summary>
	public Transform deadPanel;
	/// <summary>
	/// Parent for the ball model that updateFinishPanel instantiates. Start and clickReplay hide
	/// it.
	/// </summary>
	public Transform finishPanelBallParent;
    /// <summary>
    /// Daily free-wheel button. It shows unless the saved daily note equals today's yyyyMMdd
    /// string.
    /// </summary>
    public Transform freeFortuneWheelBtn;

	/// <summary>
	/// Only one of iconShock and iconMute is enabled at a time, chosen from the vibration setting
	/// in hideGamePlayUI.
	/// </summary>
	public Image iconShock;
	public Image iconMute;

	/// <summary>
	/// Only one of the two sound icons is enabled at a time, and OnClickSoundBtn reads which one is
	/// on to decide how to flip them.
	/// </summary>
	public Image iconSoundOn;
    public Image iconSoundOff;

	/// <summary>
	/// High score shown on the start screen. Start fills it and hideGameStartUI hides it.
	/// </summary>
	public Text mainPHighPoint;

	public Image icon_Sphere;

	//AbTest UI references
	[Header ("ABTest UI References")]
	public GameObject btnShopGray;
	public GameObject btnSettingGray;
	public GameObject btnMissionGray;
	public GameObject playerHeadCanvas;
	public Text textPlayerHeadScoreMulti;

	//GameStart UI References
	[Header ("GameStart UI References")]
	public GameObject btnGameCenter;
	public GameObject btnShop;
	public GameObject btnRemoveAds;
	public GameObject btnSound;
	public GameObject btnTapToStart;
	public GameObject imageGameLogo;
	public GameObject textTapToStart;
	public GameObject helpSliding;
	public GameObject helpFinger;
	public GameObject btnSetting;
	public GameObject indicatorNew;
	public GameObject btnMission;
	public GameObject btnSettingBg;
	public GameObject btnSettingContainer;
	public Sprite soundOn;
	public Sprite soundOff;
	public Sprite dayLogo;
	public Sprite nightLogo;
    /// <summary>
    /// showOneMoreLifeBtn puts sprOneMoreLifeVideo on the one-more-life button each time the offer
    /// opens.
    /// </summary>
    public Sprite sprOneMoreLifeBase;
    public Sprite sprOneMoreLifeVideo;
    //GamePlayTest UI References
    [Header ("GamePlayTest UI References")]
	public GameObject btnTester;
	public GameObject btnDeleteAll;
	public GameObject btnHighScore;
	public GameObject btnDiamondCollect;
	public GameObject btnComleteMeter;
	public GameObject btnBaseGame;
	public GameObject btnCurrencyGame;
	public GameObject btnPerObstacleGame;
	public GameObject btnNonGravityGame;

	//GamePlay UI References
	[Header ("GamePlay UI References")]
	public GameObject btnLeftTap;
	public GameObject btnRighttap;
    /// <summary>
    /// Carries the EMSimpleMotion that startOneMoreLifeTimer plays on every countdown tick.
    /// </summary>
    public GameObject btnOneMoreLife;
    public GameObject btnOneMoreLifeBackground;
	public GameObject imgHelp;
	public GameObject imgCurrency;
	/// <summary>
	/// Shows the one-more-life countdown number.
	/// </summary>
	public Text textOneMoreLife;
	public Text textScore;
	public Text textCurrency;
	public Text textGameVersion;
    public Text textOneMoreLifeSkip;
    public Text textOneMoreLifeContinue;
	public Text textSecondChance;
	public Text textScoreMulti;
	public Text textMissionHeading;
	public EnergyBar playerScoreMeter;

	//GameOver UI References
	[Header ("GameOver UI References")]
	public Text textGameOverScore;
	public Text textHighScore;
	public Text textTotalCurrency;
	public GameObject imgTotalCurrency;
	public GameObject btnRestore;
	public GameObject btnReplay;
	public GameObject btnLike;
	public GameObject btnShare;
	public GameObject btnRandomChar;
	public GameObject btnGift;
	public GameObject btnVideoAds;
	/// <summary>
	/// Holds a RewardUIController. showRewardUI subscribes to its completion event and
	/// CompletedRewardedUIAnimation unsubscribes.
	/// </summary>
	public GameObject RewardUI;
	public GameObject imgNew;
	public GameObject btnComingSoonChar;
	public GameObject popUpUnlockChar;
    //Screen Shot
	[Header ("Screen Shots")]
	public GameObject ScreenShotFrame;
    public GameObject ScreenShotImage;
    /// <summary>
    /// Texture passed to MobileNativeShare by clickShare.
    /// </summary>
    Texture2D ScreenShotSprite;
    /// <summary>
    /// Destroyed in clickReplay when it is not null.
    /// </summary>
    Sprite ScreenShotCreatedSprite;

    //GamePlay values
    [Header ("GamePlay values")]
	private int currentScore;

    //fortuneWheel
    [Header("Fortune wheel")]
    public GameObject btnFortuneWheel;
    public GameObject btnFortuneWheelPlay;
    public Text RandomCharacterText;

    //CurrencyMulti
    [Header("Currency Multi")]
    public GameObject btnCurrencyMulti;
    public GameObject imageCurrencyMultiIndicator;

    //Level Booster
    [Header("Level Booster")]
    public GameObject btnLevelBooster;
    public GameObject levelKnob;
    public GameObject levelUpNow;

    //Progress Bar Variables
    [Header("Progress Bar Variables")]
    public GameObject progressBarBG;
    public GameObject progressBar;
	public Text textLvl;
    /// <summary>
    /// Factor in incrementSlider. For example, FastScore 10 with multiplier 2 and booster 1 adds 20
    /// points to the bar.
    /// </summary>
    public int ProgressBarMultiplier=2;
    /// <summary>
    /// Start sets this back to 200, so any inspector value is replaced at runtime.
    /// </summary>
    public int maxProgressBar = 200;
    public GameObject lvlIndicator;
    public GameObject lvlGLow;
    /// <summary>
    /// Saved percentage plus this round's increment, not wrapped to zero. It can exceed
    /// maxProgressBar, which is what isNextLevel and updateProgressBar test.
    /// </summary>
    private int currentProgressBarValue;
    /// <summary>
    /// Lets LevelCompleted run at most once until OnCompleteLevelBoosterVideo clears it.
    /// </summary>
    bool isLevelAnimationDone = false;

    //Scripts
    [Header("Scripts")]
    public GameManagerBuildBox GameManager;


    /// <summary>
    /// oneMoreLifeMaxTimer is the first number the countdown shows. The countdown then runs down
    /// through 0 before the offer expires.
    /// </summary>
    [Header("One More Life Variables")]
    public int oneMoreLifeMaxTimer = 5;
    private int oneMoreLifeCurrentTime;
    /// <summary>
    /// When true, startOneMoreLifeTimer stops at its next tick. clickOneMoreLife and
    /// updateFinishPanel set it.
    /// </summary>
    public bool isOneMoreLifeVideoStarted = false;
    private bool isRestoreButtonClicked = false;
    /// <summary>
    /// Tells a close after a completed reward apart from a close before it. Only the second case
    /// ends the round in OnCompleteOneMoreLifeVideoClosed.
    /// </summary>
    private bool isRewardedVideoWatched = false;

    /// <summary>
    /// Counts logo taps and wraps to 0 on reaching 10. Nothing else reads it.
    /// </summary>
    private int logoClicked = 0;

    /// <summary>
    /// Set by each ad entry point before showing an ad. OnCompleteVideoAdUI and OnCloseVideoAdUI
    /// switch on it.
    /// </summary>
    VideoAdType videoType = VideoAdType.VIDEO_ONE_MORE_LIFE;

    /// <summary>
    /// False makes Update fill the progress slider a bit every frame until it reaches 1.
    /// </summary>
    private bool isLevelSliderValueOverOne = true;
    /// <summary>
    /// Set when showGameOverUI finds a pending level-up. updateProgressBar then only hides
    /// levelUpNow.
    /// </summary>
    private bool isNextLevelAvailable = false;
    /// <summary>
    /// True means a wheel video has finished and the fortune wheel scene should load on the next
    /// Update.
    /// </summary>
    private bool everydaynoteWatchVideo = false;
    /// <summary>
    /// True while a wheel video from FBAdManager or AdmobManager is playing. Update turns it into
    /// everydaynoteWatchVideo once either network reports completion.
    /// </summary>
    private bool everydaynoteVideoShowing = false;
    /// <summary>
    /// Marks a polled rewarded-video completion as belonging to the level-up flow, so Update starts
    /// the slider fill.
    /// </summary>
    private bool levelUpNowWatchVideo = false;
    /// <summary>
    /// Marks a polled rewarded-video completion as belonging to the one-more-life flow, so Update
    /// grants the extra life.
    /// </summary>
    private bool oneMoreLifeWatchVideo = false;
    /// <summary>
    /// Today's date as a yyyyMMdd string. It comes from the device clock in CheckEveryDayNote or
    /// from GetNetworkTime, and is saved as the daily note when a wheel video is shown.
    /// </summary>
    private string yearMonthDay;
    private string timeURL = "http://cgi.im.qq.com/cgi-bin/cgi_svrtime";

    /// <summary>
    /// Which reward the next generic AdDisplayer completion or close grants. VIDEO_COINS has no
    /// case in either switch, because the coin flows use their own one-shot handlers.
    /// </summary>
    public enum VideoAdType
    {
        VIDEO_ONE_MORE_LIFE,
        VIDEO_METER_COMPLETE,
        VIDEO_COINS,
    }

    // Use this for initialization
    void Start()
    {
        // Uses the local clock date to decide whether the daily free-wheel button shows.
        CheckEveryDayNote();
        mainPHighPoint.text = UserDefaultsHandler.getHighScore() + "";
        mainPHighPoint.gameObject.SetActive (true);
		finishPanelBallParent.gameObject.SetActive (false);
        isLevelSliderValueOverOne = true;
        // Overrides whatever maxProgressBar was set to in the inspector.
        maxProgressBar = 200;
        // hideGamePlayUI also applies the saved vibration and sound settings to the icons and
        // AudioSources, so calling it here syncs them at scene start.
        hideGamePlayUI();
        hideGameOverUI();
        SetSoundUI();
        checkAnyShopCharNew();
    }

    /// <summary>
    /// Polls the static completion flags of FBAdManager and AdmobManager each frame. The flow flags
    /// of this class decide what a rewarded completion means. After a completion is handled, the FB
    /// flag is reset and the next video or interstitial is loaded.
    /// </summary>
    void Update()
    {
        if(levelUpNowWatchVideo && FBAdManager.IsCompleteRewardedVideoPlay())
        {
            levelUpNowWatchVideo = false;
            FBAdManager.ResetRewardedVideo();
            FBAdManager.LoadRewardedVideo();
            // Starts the slider fill in the block below.
            isLevelSliderValueOverOne = false;
        }
        if(levelUpNowWatchVideo && AdmobManager.IsCompleteRewardVideo)
        {
            levelUpNowWatchVideo = false;
            AdmobManager.LoadRewardVideo();
            isLevelSliderValueOverOne = false;
        }
        if (!isLevelSliderValueOverOne)
        {
            // Adds 0.01 per frame, so an empty slider reaches 1 after about 100 frames. It then
            // resets to 0 and reveals the wheel button.
            progressBar.GetComponent<Slider>().value += 0.01f * 1;
            if (progressBar.GetComponent<Slider>().value >= 1)
            {
                isLevelSliderValueOverOne = true;
                progressBar.GetComponent<Slider>().value = 0;
                btnFortuneWheel.SetActive(true);
            }
        }
        if(oneMoreLifeWatchVideo && FBAdManager.IsCompleteRewardedVideoPlay())
        {
            oneMoreLifeWatchVideo = false;
            FBAdManager.ResetRewardedVideo();
            FBAdManager.LoadRewardedVideo();
            OnCompleteOneMoreLifeVideo();
        }
        if (oneMoreLifeWatchVideo && AdmobManager.IsCompleteRewardVideo)
        {
            oneMoreLifeWatchVideo = false;
            AdmobManager.LoadRewardVideo();
            OnCompleteOneMoreLifeVideo();
        }

        // A finished interstitial from either network continues to updateFinishPanel, which is how
        // the FB and AdMob branches of OnClickTouchToStartAgain reach the finish panel.
        // AdmobManager is checked only when FBAdManager reports nothing that frame.
        if (FBAdManager.IsCompleteInterstitialVideoPlay())
        {
            FBAdManager.ResetInterstitialVideo();
            FBAdManager.LoadInterstitialVideo();
            updateFinishPanel();
        }
        else if (AdmobManager.IsCompleteInterstitial)
        {
            AdmobManager.LoadInterstitial();
            updateFinishPanel();
        }

        // A wheel video shown through FB or AdMob raises the flag once either reports completion.
        // The flag is cleared on the first frame it is seen and the wheel scene loads; the branches
        // below reset and reload whichever network finished.
        if (everydaynoteVideoShowing && (FBAdManager.IsCompleteRewardedVideoPlay() || AdmobManager.IsCompleteRewardVideo))
        {
            everydaynoteVideoShowing = false;
            everydaynoteWatchVideo = true;
        }
        if (everydaynoteWatchVideo)
        {
            everydaynoteWatchVideo = false;
            // The Baidu path sets everydaynoteWatchVideo directly from its callback. In that case
            // neither network flag may be set, and only the scene load happens.
            if (FBAdManager.IsCompleteRewardedVideoPlay())
            {
                FBAdManager.ResetRewardedVideo();
                FBAdManager.LoadRewardedVideo();
            }
            else if (AdmobManager.IsCompleteRewardVideo)
            {
                AdmobManager.LoadRewardVideo();
            }
            ScenePlayer.sceneFortuneWheel();
        }
    }

	void checkVideoAdBtn(){
	}

	void checkGiftBtn(){
		
		// The gift button shows and animates open only when DailyRewardController allows a reward
		// now. Otherwise it is hidden.
		if (DailyRewardController.Instance.CanRewardNow ()) {
			btnGift.SetActive (true);
			easyOpen (btnGift);
		} else {
			btnGift.SetActive (false);
		}
	}

    void checkLevelBooster()
    {
        // Same pattern for the level booster, gated by LevelBoosterController.
        if (LevelBoosterController.Instance.CanLevelBoosterNow())
        {
            btnLevelBooster.SetActive(true);
            easyOpen(btnLevelBooster);
        }
        else
        {
            btnLevelBooster.SetActive(false);
        }
    }

    void checkCurrencyMulti()
    {
            // The currency-multiplier button shows on every non-mission start screen, without any
            // check.
            btnCurrencyMulti.SetActive(true);
            easyOpen(btnCurrencyMulti);
    }

    /// <summary>
    /// Changes the text only while some character is locked. With gems at or above CharPrice it
    /// announces a new skin. With at least half the price it shows the shortfall, so price 1000 and
    /// 600 gems gives "400  COINS TO GO". Below half, the text is left as it was.
    /// </summary>
    void checkRandomCharacter()
    {
        if (isAnyCharLocked())
        {
            if (isRandomChar())
            {
                RandomCharacterText.text = "*NEW BALL SKIN*";
            } else if (isRandomCharComingSoon())
            {
                RandomCharacterText.text = getRemainingplaneWinAmount() + "  COINS TO GO";
            }
        }
    }

    bool isAnyCharLocked()
    {
        // When everything is unlocked the loop is skipped and the result is false. Otherwise
        // indices 2 through CharTotalNumber - 1 are checked.
        if (!UserDefaultsHandler.isUnlockAllCharacters())
        {
            for (int i = 2; i < UserDefaultsHandler.CharTotalNumber; i++)
            {
                if (UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + i))
                {
                    return true;
                }
            }
        }
        return false;
    }

    bool isRandomChar()
    {
        return UserDefaultsHandler.getGems() >= UserDefaultsHandler.CharPrice;
    }

    bool isRandomCharComingSoon()
    {
        int curGems = UserDefaultsHandler.getGems();
        // Integer maths rounds down. Price 250 gives 125, and price 3 gives 150 / 100 = 1.
        int comingSoon = UserDefaultsHandler.CharPrice * 50 / 100;
        return curGems >= comingSoon;
    }

    void checkAnyShopCharNew()
    {
        // Cleared first so the indicator from a previous check does not linger.
        indicatorNew.SetActive (false);

        // Shows the indicator for the first character from 2 to CharTotalNumber inclusive that is
        // unlocked but not yet tapped in the shop.
        for (int i = 2; i <= UserDefaultsHandler.CharTotalNumber; i++) {
			string charKey = UserDefaultsHandler.CharPrefix + i;
			string charTappedKey = UserDefaultsHandler.CharTappedPrefix + i;
			if(!UserDefaultsHandler.isPlaneLockStatusInBool(charKey) && !UserDefaultsHandler.isPlaneTappedInBool(charTappedKey))
            {
				indicatorNew.SetActive (true);
				break;
			}

		}

		// Tube unlockability is consulted only when no character already turned the indicator on.
		if (indicatorNew.activeSelf == false && UserDefaultsHandler.isAnyTubeUnlockAble ()) {
			indicatorNew.SetActive (true);
		}

	}
		
	public void adsRemoved()
	{
		btnRemoveAds.SetActive (false);
	}

	public void clickRemoveAds()
	{
	}

    public void purchaseRemoveAds()
    {
        VoodooSauce.EnablePremium();
    }

    public void clickGC()
	{
	}


	void SetSoundUI()
	{
	}

	public void hideTestButtons ()
	{
	}

	public void showTestButtons () {
	}

    public void setDayState()
    {
        if (UserDefaultsHandler.getSelectedTube() != 1)
        {
        }
    }

    public void clickLogo()
    {
        logoClicked++;
        Debug.Log("logo clicked count = " + logoClicked);
        if (logoClicked >= 10)
        {
            logoClicked = 0;
        }
    }

    public void clickRandomChar()
    {
        if (isRandomChar())
        {
            ScenePlayer.sceneRandomCharUnlocker();
        }
    }

    public void clickMission()
    {
        ScenePlayer.sceneMissionGame();
    }

    public void clickCurrency(int val)
    {
        // Adds the given amount to the saved gems directly.
        UserDefaultsHandler.addGems(val);
    }

    public void clickTest()
    {
        UnityEngine.Random.Range(10, 100);
    }

    //test delete all
    public void clickDeleteAll()
	{
		// Erases every PlayerPrefs key, including high score, gems, progress bar, sound setting
		// and daily note.
		PlayerPrefs.DeleteAll ();
	}

	public void clickShop()
    {
		ScenePlayer.sceneShopGame ();
	}

	public void clickSetting()
    {
		btnSettingBg.SetActive(true);
		btnSettingContainer.SetActive(true);
		// btnSettingContainer is activated before easyOpen so its open motion can play.
		easyOpen(btnSettingContainer);
	}

	public void clickSettingClosed()
    {
		easyClose(btnSettingContainer);
	}

	public void clickGift(){
		btnGift.SetActive (false);
		// The reward is drawn and shown before DailyRewardController records the collection.
		int rewardValue = DailyRewardController.Instance.GetRandomReward ();
		showRewardUI(rewardValue);
		DailyRewardController.Instance.rewardCollected ();
	}

    public void clickLevelBooster()
    {
        levelUpNow.SetActive(false);
        // Set before the ad shows so the AdDisplayer completion routes to
        // OnCompleteLevelBoosterVideo.
        videoType = VideoAdType.VIDEO_METER_COMPLETE;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    public void clickOneMoreLife()
    {
        Debug.Log("clickOneMoreLife BaiduVideoAD is loaded :" + BaiduVideoAD.Instance.IsLoaded);
        // With a loaded Baidu video, reward and close arrive through the two callbacks. Without
        // one, the extra life is granted at once with no ad.
        if (BaiduVideoAD.Instance.IsLoaded)
        {
            BaiduVideoAD.Instance.ShowAD(OnCompleteOneMoreLifeVideo, OnCompleteOneMoreLifeVideoClosed);
        }
        else
        {
            OnCompleteOneMoreLifeVideo();
        }
        deadPanel.gameObject.SetActive(false);
        btnOneMoreLifeBackground.SetActive(false);
        // Stops the countdown at its next one-second tick.
        isOneMoreLifeVideoStarted = true;
        isRewardedVideoWatched = false;
        videoType = VideoAdType.VIDEO_ONE_MORE_LIFE;
    }

	public void clickVideoAds(){
        btnVideoAds.SetActive (false);
        videoType = VideoAdType.VIDEO_COINS;
        // One-shot handler that removes itself when it runs. OnCompleteVideoAdUI is also
        // subscribed to this event, but with VIDEO_COINS its switch matches no case, so only this
        // handler grants coins.
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteRewardedAdToEarnCoins;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
	}

    public void showOneMoreLifeBtn ()
    {
        textOneMoreLifeContinue.text = "TOUCH TO START AGAIN";
        btnOneMoreLife.GetComponent<Image>().sprite = sprOneMoreLifeVideo;
		btnOneMoreLifeBackground.SetActive (true);
		easyOpen(btnOneMoreLife);
        oneMoreLifeCurrentTime = oneMoreLifeMaxTimer;
        // The countdown runs only in NORMAL mode. In other modes the offer stays up with no
        // timeout.
        if (PellalioGameState.Instance.getGameMode() == GameManagerBuildBox.GameMode.NORMAL)
        {
            startOneMoreLifeTimer();
        }
    }

    /// <summary>
    /// Re-invokes itself every second, showing max down to 0, which is six ticks for a max of 5. It
    /// stops as soon as a video starts, since isOneMoreLifeVideoStarted is checked first, and once
    /// the count passes 0 it hides the offer and ends the round as an unwatched video does.
    /// </summary>
    public void startOneMoreLifeTimer()
    {
        if (!isOneMoreLifeVideoStarted)
        {
            if (oneMoreLifeCurrentTime >= 0)
            {
                textOneMoreLife.text = "" + oneMoreLifeCurrentTime;
                oneMoreLifeCurrentTime--;
                Invoke("startOneMoreLifeTimer", 1f);
                btnOneMoreLife.GetComponent<EMSimpleMotion>().PlayMotion("Motion288dc");
            }
            else
            {
                btnOneMoreLifeBackground.SetActive(false);
                GameManager.CompleteGameOver(0);
            }
        }
    }

    public void OnCompleteOneMoreLifeVideo()
    {
        Debug.Log("OnCompleteOneMoreLifeVideo in UiManager");
        // Marked as watched before the restart, so a close event arriving afterwards does not end
        // the round.
        isRewardedVideoWatched = true;
        GameManager.startOneMoreLife();
    }

    public void OnCompleteOneMoreLifeVideoClosed()
    {
        Debug.Log("UIManager OnCompleteOneMoreLifeVideoClosed, isRewardedVideoWatched:" + isRewardedVideoWatched);
        // A close after the reward is ignored. A close without it finishes the game over with 0.
        if (!isRewardedVideoWatched)
        {
            Debug.Log("OnCompleteOneMoreLifeVideoClosed in UiManager");
            GameManager.CompleteGameOver(0);
        }
        
    }

    private void OnCompleteRewardedAdToEarnCoins()
    {
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteRewardedAdToEarnCoins;
        // isMoreCoinsShow is cleared before the reward panel opens with AdDisplayer's
        // rewardedCoins.
        RewardUI.GetComponent<RewardUIController>().isMoreCoinsShow = false;
        showRewardUI(AdDisplayer.Instance.rewardedCoins);
    }

    public void clickCurrencyMultiVideo()
    {
        btnCurrencyMulti.SetActive(false);
        videoType = VideoAdType.VIDEO_COINS;
        // Same one-shot pattern as clickVideoAds, but here the reward is a currency multiplier.
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteCurrencyMultiVideo;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    public void OnCompleteCurrencyMultiVideo()
    {
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteCurrencyMultiVideo;
        CurrencyMultiController.Instance.currencyMultiCollected();
        // The multiplier value and its round count are both read back from CurrencyMultiController
        // after currencyMultiCollected and saved.
        UserDefaultsHandler.saveCurrencyMultiplier(CurrencyMultiController.Instance.getCurrencyMultiValue());
        UserDefaultsHandler.saveCurrencyMultiplierRound(CurrencyMultiController.Instance.getCurrencyMultiRoundValue());
    }

	public void clickRestore(){
	}

    /// <summary>
    /// Called once per game over from showGameOverUI. Example: saved 150 plus an increment of 60
    /// gives 210. currentProgressBarValue keeps 210, but 210 &gt;= 200 so the saved percentage
    /// becomes 0.
    /// </summary>
    void setCurrentProgressBarValue()
    {
        int barToInc = incrementSlider();
        int newBarPercentage = UserDefaultsHandler.getProgressBarPercentage();
        newBarPercentage += barToInc;
        currentProgressBarValue = newBarPercentage;
        if (newBarPercentage >= maxProgressBar)
        {
            newBarPercentage = 0;
        }
        UserDefaultsHandler.saveProgressBarPercentage(newBarPercentage);
    }

    public int incrementSlider()
    {
        // FastScore times ProgressBarMultiplier times the saved level booster, with no clamping.
        int toIncrement = (this.GameManager.FastScore * ProgressBarMultiplier 
            * UserDefaultsHandler.getLevelBooster());
        return toIncrement;
    }

    /// <summary>
    /// Has a side effect. When true it resets the saved level booster to the basic value, and
    /// because showGameOverUI and LevelCompleted both call it, that save can happen twice for one
    /// level-up.
    /// </summary>
    public bool isNextLevel()
    {
        if (currentProgressBarValue >= maxProgressBar)
        {
            UserDefaultsHandler.saveLevelBooster(LevelBoosterController.Instance.getBasicLevelBoosterValue());
            return true;
        }
        return false;
    }

    void showFortuneWheelScreenUI()
    {
        btnFortuneWheel.SetActive(true);
        easyOpen(btnFortuneWheel);
    }

    public void LevelCompleted()
    {
        // isNextLevel is tested again here, after the 1.6 s delay from showGameOverUI or after a
        // booster video.
        if (!isLevelAnimationDone)
        {
            isLevelAnimationDone = true;
            if (isNextLevel())
            {
                Debug.Log("LevelCompleted next level");
                int currentLevel = UserDefaultsHandler.getProgressBarLevel();
                if (textLvl.gameObject != null)
                {
                    // Displayed level is stored level + 1, and the stored level is about to rise
                    // by one. A stored 3, shown as Lv.4, therefore becomes Lv.5.
                    textLvl.text =  "Lv." +(currentLevel+2);
                }
                UserDefaultsHandler.saveProgressBarLevel(currentLevel + 1);
                UserDefaultsHandler.saveProgressBarPercentage(0);
                // Replay, like and share stay hidden during a level-up. The wheel button from
                // LevelAnimation is what appears.
                btnReplay.SetActive(false);
                btnLike.SetActive(false);
                btnShare.SetActive(false);
                LevelAnimation();
            }
        }
    }

    public void LevelAnimation()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundLevelUnlocked, true, 1f);
        showFortuneWheelScreenUI();
    }

    private void DelayShowTapStartAgain()
    {
        // Runs 2 s after showGameOverUI, so a tap on the panel cannot skip ahead before then.
        deadPanel.GetComponent<Button>().interactable = true;
        textTapToStart.SetActive(true);
    }

    public void OnClickTouchToStartAgain()
    {
        Debug.LogError("Click gameover touch to start again button!");
        // Tries the first ready source in this order: Baidu, FB (only when its interstitial flag
        // is on), AdMob, Unity Ads. With none ready it goes straight to updateFinishPanel.
        if (BaiduInterAD.Instance.IsADLoaded)
        {
            BaiduInterAD.Instance.ShowAD();
        }
        else if (FBAdManager.isInterstitialAdEnable && FBAdManager.IsInterstitialVideoReady())
        {
            FBAdManager.ShowInterstitialVideo();
        }
        else if (AdmobManager.IsInterstitialReady())
        {
            AdmobManager.ShowInterstitial();
        }
        else if (UnityAdsManager.IsUnityAdReady())
        {
            ShowOptions options = new ShowOptions();
            // The Unity Ads callback continues to the finish panel for any ShowResult.
            options.resultCallback = HandleTouchToStartAgainUnityAds;
            Advertisement.Show(UnityAdsManager.gameId, options);
            Debug.LogError("Unity Ad showing!");
        }
        else
        {
            updateFinishPanel();
        }
    }

    private void HandleTouchToStartAgainUnityAds(ShowResult result)
    {
        updateFinishPanel();
    }

    public void updateFinishPanel()
    {
        // Disables the main camera and stops any running one-more-life countdown before building
        // the finish panel.
        Camera.main.enabled = false;
        isOneMoreLifeVideoStarted = true;

        // Loads the prefab named by the selected player id from Resources under FBX/Chars.
        GameObject ball = Instantiate(Resources.Load("FBX/Chars/" + UserDefaultsHandler.getSelectedPlayer(), typeof(GameObject))
                    as GameObject);

        ball.transform.parent = finishPanelBallParent;
        ball.transform.localPosition = new Vector3(0, 0, 0);
        ball.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, -90));
        ball.transform.localScale = Vector3.one;
        finishPanelBallParent.gameObject.SetActive(true);
        updateProgressBar();
    }

    /// <summary>
    /// setCurrentProgressBarValue must run before the percentage is read and before isNextLevel,
    /// because both use values it writes. The slider shows the saved percentage, which is 0 after
    /// wrapping, while isNextLevel sees the unwrapped sum.
    /// </summary>
    public void showGameOverUI()
    {
        deadPanel.GetComponent<Button>().interactable = false;
        textTapToStart.SetActive(false);
		deadPanel.gameObject.SetActive(true);

        SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOver, true, 1f);

		textGameOverScore.enabled = true;
		textHighScore.enabled = true;
        imgTotalCurrency.SetActive(true);
        easyOpen(imgTotalCurrency);
        bool shareShow = true;
        setCurrentProgressBarValue();
        int lvl = UserDefaultsHandler.getProgressBarLevel();
        int perValue = UserDefaultsHandler.getProgressBarPercentage();
        progressBar.GetComponent<Slider>().value = (float)perValue / (float)maxProgressBar;
        textLvl.text = "Lv." + (lvl+1);   //start from level zero
        levelUpNow.SetActive(false);

        if (isNextLevel())
        {
            isNextLevelAvailable = true;
            shareShow = false;
            // The pending level-up hides the share row and runs LevelCompleted after 1.6 s.
            Invoke("LevelCompleted", 1.6f);
        }

        if (shareShow)
        {
            btnReplay.SetActive(true);
            btnLike.SetActive(true);
            btnShare.SetActive(true);
            easyOpen(btnReplay);
            easyOpen(btnLike);
            easyOpen(btnShare);
            StartCoroutine(SaveScreenshot());
        }

        showUnlockChar();

        Invoke("DelayShowTapStartAgain", 2f);
    }

    void showUnlockChar()
    {
        // Passes the list from ChallengeCompletedController to the unlock pop-up, then refreshes
        // the shop "new" indicator.
        popUpUnlockChar.GetComponent<BallPopUpController>().showUnlockBalls(ChallengeCompletedController.getListChallengesComplete());
        checkAnyShopCharNew();
    }

    void showRewardUI(int rewardValue)
    {
        RewardUI.SetActive(true);
        RewardUI.GetComponent<RewardUIController>().Reward(rewardValue);
        // Subscribes on every call. The handler removes itself when the animation completes and
        // then refreshes the gem total.
        RewardUI.GetComponent<RewardUIController>().CompletedRewardedUIAnimation
            += CompletedRewardedUIAnimation;
    }

    void CompletedRewardedUIAnimation()
    {
        RewardUI.GetComponent<RewardUIController>().CompletedRewardedUIAnimation
            -= CompletedRewardedUIAnimation;
        updateGameOverCurrency();
    }

    public void updateGameOverCurrency()
    {
        int charges = UserDefaultsHandler.getGems();
        textTotalCurrency.text = "" + charges;
    }

    public void clickShare()
    {
        int highScore = UserDefaultsHandler.getHighScore();
        string facebookUrl = " https://itunes.apple.com/app/idYOUR_APP_ID";
        facebookUrl = "";
        MobileNativeShare.ShareTexture2D(ScreenShotSprite,
            "screenshot",
            "Yeahhh! My High Score is " + highScore + " points in #RollyVortex ! Can You beat my Score?"+facebookUrl,
            "");
    }

    public void OnClickShareFBBtn()
    {
        FBAdManager.Share();
    }

    public void clickRate()
    {
        Application.OpenURL("market://details?id=YOUR_ID");
    }

    public void clickLike()
	{
        Application.OpenURL(UserDefaultsHandler.getFacebookUrl());
	}

	public void clickReplay()
    {
		// Destroys the screenshot sprite and forces NORMAL mode before reloading the basic game
		// scene.
		finishPanelBallParent.gameObject.SetActive (false);
        if (ScreenShotCreatedSprite != null)
        {
            Destroy(ScreenShotCreatedSprite);
        }
        PellalioGameState.Instance.setGameMode(GameManagerBuildBox.GameMode.NORMAL);
		ScenePlayer.sceneBasicGame ();
	}
        
    public void OnCloseVideoAdUI()
    {
        Debug.Log("UIManager OnCloseVideoAdUI, videoType:" + videoType);
        // A close during a level-booster video does nothing. Only a one-more-life close can end
        // the round.
        switch(videoType)
        {
            case VideoAdType.VIDEO_ONE_MORE_LIFE:
                OnCompleteOneMoreLifeVideoClosed();
                break;
            case VideoAdType.VIDEO_METER_COMPLETE:
                break;
        }
    }

    public void OnCompleteVideoAdUI()
    {
        Debug.Log("UIManager OnCompleteVideoAdUI, videoType:" + videoType);
        switch (videoType)
        {
            case VideoAdType.VIDEO_ONE_MORE_LIFE:
                OnCompleteOneMoreLifeVideo();
                break;
            case VideoAdType.VIDEO_METER_COMPLETE:
                OnCompleteLevelBoosterVideo();
                break;
        }
    }

    private void OnDisable()
    {
        Debug.Log("UIManager OnDisable");
        // Paired with OnEnable, so the generic handlers are attached only while this component is
        // enabled.
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteVideoAdUI;
        AdDisplayer.CompleteRewardedAdClosed -= OnCloseVideoAdUI;
    }

    private void OnEnable()
    {
        Debug.Log("UIManager OnEnable");
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteVideoAdUI;
        AdDisplayer.CompleteRewardedAdClosed += OnCloseVideoAdUI;
    }

    public void OnCompleteLevelBoosterVideo()
    {
        // Pushes the value past maxProgressBar so isNextLevel returns true, and clears the guard
        // so LevelCompleted can run again.
        currentProgressBarValue = (this.maxProgressBar + 1);
        this.isLevelAnimationDone = false;
        UserDefaultsHandler.saveProgressBarPercentage(0);
        levelUpNow.SetActive(false);
        if (BaiduVideoAD.Instance.IsLoaded)
        {
            // Only the Baidu branch passes LevelCompleted as a callback. The FB and AdMob branches
            // show a video with no follow-up set in this method, and with nothing ready no ad
            // plays.
            BaiduVideoAD.Instance.ShowAD(() =>
            {
                LevelCompleted();
            });
        }
        else if (FBAdManager.IsRewardedVideoReady())
        {
            FBAdManager.ShowRewardedVideo();
        }
        else if (AdmobManager.IsRewardVideoReady())
        {
            AdmobManager.ShowRewardVideo();
        }
    }

    IEnumerator SaveScreenshot()
    {
        int highScore = UserDefaultsHandler.getHighScore();
        // The "new" image shows when this round's score is at least the saved high score, which
        // updateScoreBoard has already written.
        if (currentScore >= highScore)
        {
            imgNew.SetActive(true);
        }
        yield return new WaitForSeconds(1.1f);
        if (currentScore >= highScore)
        {
        }

    }

    public void clickTapToStart()
	{
        // showGamePlayUI calls hideGameStartUI again, so hideGameStartUiGap is scheduled twice.
        hideGameStartUI();
		showGamePlayUI ();
	}

    public void clickPlayFortuneWheel()
    {
        PellalioGameState.Instance.setComingFromFortuneWheel(true);
        ScenePlayer.sceneFortuneWheel();
    }

    public void showGamePlayUI()
	{
		hideGameStartUI ();
        // Outside MISSION mode, a level start is reported to UmengCustomManager with a difficulty
        // word followed by the mission number, and the score and currency display are shown. In
        // MISSION mode the score text is hidden.
        if (GameManager.gameMode != GameManagerBuildBox.GameMode.MISSION)
        {
            if (PellalioGameState.Instance.getMissionDifficult() ==
                MissionGenericController.MissionDifficulty.EASY)
            {
                UmengCustomManager.StartLevel("Easy" + PellalioGameState.Instance.getMissionNum());
            }
            else if (PellalioGameState.Instance.getMissionDifficult() ==
                MissionGenericController.MissionDifficulty.MEDIUM)
            {
                UmengCustomManager.StartLevel("Medium" + PellalioGameState.Instance.getMissionNum());
            }
            else if (PellalioGameState.Instance.getMissionDifficult() ==
                MissionGenericController.MissionDifficulty.HIGH)
            {
                UmengCustomManager.StartLevel("High" + PellalioGameState.Instance.getMissionNum());
            }
            textScore.gameObject.SetActive(true);
            if (UserDefaultsHandler.getCurrencyMulti() > 1)
            {

            }
            imgCurrency.SetActive(true);
            easyOpen(imgCurrency);
        }
        else
        {
            textScore.gameObject.SetActive(false);
        }
		textScore.enabled = true;
    }

    public void gameOver(int score, int currency)
    {
        // The score is stored before the panel is built, because SaveScreenshot reads
        // currentScore.
        currentScore = score;
        updateScoreBoard(score, currency);
        hideGamePlayUI();
        showGameOverUI();
    }

    int getRemainingplaneWinAmount()
    {
        int charges = UserDefaultsHandler.getGems();
        // Negative when gems exceed the price. checkRandomCharacter shows this value only below
        // the price.
        return (UserDefaultsHandler.CharPrice - charges);
    }

    public void hideAllUI()
    {
        hideGameStartUI();
        hideGamePlayUI();
        hideGameOverUI();
    }

    public void hideGameOverUI()
	{
		deadPanel.gameObject.SetActive (false);
		textGameOverScore.enabled = false;
		textHighScore.enabled = false;
        imgTotalCurrency.SetActive(false);
		btnReplay.SetActive (false);
		btnLike.SetActive (false);
		btnShare.SetActive (false);
        btnFortuneWheel.SetActive(false);
	}


	public void updateScore(int score)
    {
        textScore.text = "" + score;
	}

    public void updateCurrency(int currency)
    {
        textCurrency.text = "" + currency;
    }

    /// <summary>
    /// The score is saved as the high score before it is read back, so highScore here already
    /// includes this round; the badge compares with the best from before it.
    /// </summary>
    public void updateScoreBoard(int score,int currency)
	{
        int previousHighScore = UserDefaultsHandler.getHighScore();
		UserDefaultsHandler.saveHighScore (score);
        UserDefaultsHandler.addGems(currency);

        int highScore = UserDefaultsHandler.getHighScore();
        // The score's first child is hidden unless this score beats the best from before the round.
        if (previousHighScore >= score)
        {
            textGameOverScore.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            textGameOverScore.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
		textGameOverScore.text = "" + score;
		textHighScore.text = LocalizationManager.Instance.GetLocalizedText("HIGH_SCORE") + " " + highScore;
        updateGameOverCurrency();
	}

	public void hideGameStartUI()
	{
        mainPHighPoint.gameObject.SetActive(false);
        freeFortuneWheelBtn.gameObject.SetActive(false);
		btnTapToStart.SetActive (false);
        textMissionHeading.enabled = false;

        // Stops any DOTween tweens on the help finger before the start UI closes.
        DOTween.Kill ( helpFinger.transform);

        // The forced close is followed 0.6 s later by hideGameStartUiGap, which deactivates the
        // same objects.
        easyForcedClose(btnShop);
        easyForcedClose (helpSliding);
        easyForcedClose(btnSetting);
        easyForcedClose(btnMission);

        Invoke("hideGameStartUiGap", 0.6f);
    }


    public void hideGameStartUiGap()
    {
        btnShop.SetActive(false);
        btnTapToStart.SetActive(false);
        helpSliding.SetActive(false);
        btnSetting.SetActive(false);
        btnMission.SetActive(false);
    }

	public void showGameStartUI()
    {
        if (GameManager.gameMode == GameManagerBuildBox.GameMode.MISSION)
        {
            Debug.Log("showGameStartUI MISSION");
            // Mission mode hides the menu buttons, then shows only tap-to-start, the sliding help
            // and a heading of mission name, newline, mission number.
            btnShop.SetActive(false);
            btnTapToStart.SetActive(false);
            btnSetting.SetActive(false);
            btnMission.SetActive(false);

            btnTapToStart.SetActive(true);
            helpSliding.SetActive(true);
            textMissionHeading.enabled = true;
            textMissionHeading.text = UserDefaultsHandler.getMissionName(PellalioGameState.Instance.getMissionDifficult()) + "\n" +
                PellalioGameState.Instance.getMissionNum();
        }
        else
        {
            textMissionHeading.enabled = false;
            btnSound.SetActive(true);
            btnTapToStart.SetActive(true);
            helpSliding.SetActive(true);
            setDayState();
            btnShop.SetActive(true);
            btnMission.SetActive(true);
            // The gift, booster, multiplier and random-character checks run only on the
            // non-mission start screen.
            checkGiftBtn();
            checkLevelBooster();
            checkCurrencyMulti();
            checkRandomCharacter();
            if (!AdDisplayer.IsAdRemoved ())
            {
            }
        }
	}

	public void hideGamePlayUI()
	{
        // Besides hiding gameplay widgets, this applies the vibration and sound settings, and
        // Start relies on that.
        if (VibrationUtils.VibrationEnabled())
        {
            iconMute.enabled = false;
            iconShock.enabled = true;
        }
        else
        {
            iconShock.enabled = false;
            iconMute.enabled = true;
        }

        // With no saved sound key, sound counts as on and 1 is saved. Muting covers both
        // SoundManager's own AudioSource and the one on its first child.
        if (PlayerPrefs.HasKey(UserDefaultsHandler.soundOnOffPrefix) == false || UserDefaultsHandler.GetSoundOnOff() == 1)
        {
            if (PlayerPrefs.HasKey(UserDefaultsHandler.soundOnOffPrefix) == false)
                UserDefaultsHandler.SetSoundOnOff(1);
            iconSoundOn.enabled = true;
            iconSoundOff.enabled = false;
            SoundManager.Instance.transform.GetComponent<AudioSource>().mute = false;
            SoundManager.Instance.transform.GetChild(0).GetComponent<AudioSource>().mute = false;
        }
        else
        {
            iconSoundOff.enabled = true;
            iconSoundOn.enabled = false;
            SoundManager.Instance.transform.GetComponent<AudioSource>().mute = true;
            SoundManager.Instance.transform.GetChild(0).GetComponent<AudioSource>().mute = true;
        }

        hideTestButtons();
		imgHelp.SetActive (false);
		imgCurrency.SetActive (false);
		textScore.enabled = false;
		btnLeftTap.SetActive (false);
		btnRighttap.SetActive (false);
        btnOneMoreLifeBackground.SetActive(false);
	}


	public void updateProgressBar(){
        if (isNextLevelAvailable)
        {
            levelUpNow.SetActive(false);
        }
        else
        {
            // Uses the unwrapped currentProgressBarValue. At 70 of 200 the slider reads 0.35,
            // which reaches the level-up-now threshold.
            progressBar.GetComponent<Slider>().value = (float)currentProgressBarValue / (float)maxProgressBar;
            if (progressBar.GetComponent<Slider>().value >= 0.35f)
            {
                levelUpNow.SetActive(true);
            }
            int lvl = UserDefaultsHandler.getProgressBarLevel();
            textLvl.text = "Lv." + (lvl+1);   //start from level zero
        }
	}

    public void OnClickSoundBtn()
    {
        if (iconSoundOn.enabled)
        {
            iconSoundOn.enabled = false;
            iconSoundOff.enabled = true;           
        }
        else
        {
            iconSoundOff.enabled = false;
            iconSoundOn.enabled = true;  
        }
        // (v + 1) % 2 flips the stored value: 1 becomes 0 and 0 becomes 1. Audio is then muted or
        // unmuted from the new value.
        UserDefaultsHandler.SetSoundOnOff((UserDefaultsHandler.GetSoundOnOff() + 1) % 2);
        if (UserDefaultsHandler.GetSoundOnOff() == 1)
        {
            SoundManager.Instance.transform.GetComponent<AudioSource>().mute = false;
            SoundManager.Instance.transform.GetChild(0).GetComponent<AudioSource>().mute = false;
        }
        else
        {
            SoundManager.Instance.transform.GetComponent<AudioSource>().mute = true;
            SoundManager.Instance.transform.GetChild(0).GetComponent<AudioSource>().mute = true;
        }
    }

    public void clickSound ()
    {
        SoundManager.Instance.ToggleMute();
        SetSoundUI();
	}

    void easyOpen(GameObject gameObject)
    {
        // Each easy helper does nothing when the object has no EMOpenCloseMotion. The forced
        // variants pass true to Close, and the plain ones pass false.
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Open(false);
        }
    }

    void easyOpen(Text gameObject)
    {
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Open(false);
        }
    }

    void easyClose(GameObject gameObject)
    {
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Close(false);
        }
    }

    void easyClose(Text gameObject)
    {
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Close(false);
        }
    }

    void easyForcedClose(GameObject gameObject)
    {
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Close(true);
        }
    }

    void easyForcedClose(Text gameObject)
    {
        EMOpenCloseMotion motion = gameObject.GetComponent<EMOpenCloseMotion>();
        if (motion != null)
        {
            motion.Close(true);
        }
    }

    private void CheckEveryDayNote()
    {
        // Local device date as yyyyMMdd. The button hides only when a saved note exists and equals
        // this string.
        yearMonthDay = System.DateTime.Now.ToString("yyyyMMdd");
        Debug.LogError(yearMonthDay);
        if (PlayerPrefs.HasKey(UserDefaultsHandler.everyDayNotePrefix)
            && yearMonthDay != null && yearMonthDay.Equals(UserDefaultsHandler.GetEveryDayNote()))
        {
            freeFortuneWheelBtn.gameObject.SetActive(false);
        }
        else
        {
            freeFortuneWheelBtn.gameObject.SetActive(true);
        }
    }

    public void OnClickFreeFortuneWheel()
    {
        Debug.LogError("Click daily fortune wheel!");
        // The daily note is saved only when an ad is shown, from the Baidu callback or at FB/AdMob
        // start. With no ad ready, a tap does nothing.
        if (BaiduVideoAD.Instance.IsLoaded)
        {
            BaiduVideoAD.Instance.ShowAD(() =>
            {
                everydaynoteWatchVideo = true;
                SoundManager.isFromMainPFreeFortuneWheel = true;
                UserDefaultsHandler.SetEveryDayNote(yearMonthDay);
            });
        }
        else if (FBAdManager.IsRewardedVideoReady())
        {
            // Here the note is set as the ad starts; Update opens the wheel scene once the ad
            // reports completion.
            everydaynoteVideoShowing = true;
            FBAdManager.ShowRewardedVideo();
            SoundManager.isFromMainPFreeFortuneWheel = true;
            UserDefaultsHandler.SetEveryDayNote(yearMonthDay);
        }
        else if (AdmobManager.IsRewardVideoReady())
        {
            everydaynoteVideoShowing = true;
            AdmobManager.ShowRewardVideo();
            SoundManager.isFromMainPFreeFortuneWheel = true;
            UserDefaultsHandler.SetEveryDayNote(yearMonthDay);
        }
    }
    /// <summary>
    /// Same daily-note check as CheckEveryDayNote, but the date comes from the text at timeURL. The
    /// loop yields until the request is done.
    /// </summary>
    IEnumerator GetNetworkTime()
    {
        WWW www = new WWW(timeURL);
        while (!www.isDone)
        {
            yield return www;
        }

        yearMonthDay = GetTimeAtDay(www.text);
        if (PlayerPrefs.HasKey(UserDefaultsHandler.everyDayNotePrefix)
            && yearMonthDay != null && yearMonthDay.Equals(UserDefaultsHandler.GetEveryDayNote()))
        {
            freeFortuneWheelBtn.gameObject.SetActive(false);
        }
        else
        {
            freeFortuneWheelBtn.gameObject.SetActive(true);
        }
    }

    private string GetTimeAtDay(string timeText)
    {
        // All three separators become '|', and the first three fields are joined. Text shaped like
        // yyyy-MM-dd hh:mm:ss gives yyyyMMdd. Text with fewer than three fields throws
        // IndexOutOfRangeException.
        timeText = timeText.Replace("-", "|");
        timeText = timeText.Replace(":", "|");
        timeText = timeText.Replace(" ", "|");

        string[] temptimeTextArray;
        temptimeTextArray = timeText.Split('|');

        return (temptimeTextArray[0] + temptimeTextArray[1] + temptimeTextArray[2]);
    }
}
