/*
 * Runs a shop screen with two tabs, balls and tubes. It reads lock and selection state from
 * UserDefaultsHandler and lets the player select an item, buy it with gems, unlock a ball by
 * watching rewarded videos, or unlock a random ball for gems. A click on a ball or tube cell
 * either selects an unlocked item or opens a pop-up whose buttons depend on the item, and it
 * stores the item in selectedTube, which unlockTube and the video reward in Update read later.
 * Rewarded videos shown through BaiduVideoAD, FBAdManager or AdmobManager only set flags, and
 * Update turns those flags into gems or unlock progress. Each state change ends with a
 * setAll...Status refresh, and Update also snaps the ball list between three scroll pages.
 */
using LoginRewardType;
using m2d;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PellalioGridShopManager : MonoBehaviour
{
    public Transform rewardCurrencyFlashbox;

    public Transform ballParent;

    public GameObject btnBalls;

    public GameObject btnTube;

    public GameObject scrollBalls;

    public GameObject scrollTube;

    public GameObject popUp;

    public GameObject progressBar;

    public GameObject btnOkBig;

    public GameObject btnOkSmall;

    public GameObject btnWatchVideo;

    public GameObject btnCurrencyActive;

    public GameObject btnCurrencyInActive;

    public GameObject imgVortexNotification;

    public GameObject watchADCurrencyBtn;

    public GameObject watchADRandomUnlockBtn;

    public GameObject unlockTitle;

    public GameObject iconLock;

    public GameObject iconUnlock;

    public CanvasGroup buttonGroup;

    public Text textTotalGems;
    public Image flashBoxBGImg;

    public Sprite unlockedFrame;
    public Sprite lockedFrame;

    public Sprite flashBoxBlueBGSp;
    public Sprite flashBoxGreenBGSp;
    public Sprite flashBoxRedBGSp;

    public Animator buttonGroupAnim;

    /// <summary>
    /// Ball index that OnCompleteVideAd unlocks when AdDisplayer reports its rewarded ad complete.
    /// </summary>
    private int CharOnVideo = 18;

    /// <summary>
    /// Set when a currency video has finished, either straight from the Baidu callback or from the
    /// FB and AdMob flags in Update. Update consumes it on the next frame, adds the gems and clears
    /// it.
    /// </summary>
    private bool rewardCurrencyVideoPlaying;

    /// <summary>
    /// Same as the currency flag, but Update consumes it by counting one watched video toward the
    /// ball stored in selectedTube.
    /// </summary>
    private bool rewardUnlockSkinVideoPlaying;

    // FB and AdMob ads shown and not yet reported complete.
    private bool rewardCurrencyVideoShowing, rewardUnlockSkinVideoShowing;

    /// <summary>
    /// Holds the index of the last ball or tube clicked, even though the name mentions only tubes.
    /// unlockTube and the video reward in Update read it to know which item to unlock, so a click
    /// must come before either of them.
    /// </summary>
    private  int selectedTube = 1;

    /// <summary>
    /// Pool of ball indices that the random gem unlock can still draw from.
    /// </summary>
    List<int> currencyUnlockBalls = new List<int>();

    void Awake()
    {
        // The gem reward box starts hidden and is shown only by the currency video reward in
        // Update.
        rewardCurrencyFlashbox.gameObject.SetActive(false);
        // Builds the pool for the random gem unlock from balls 1 to 20 that are locked or have no
        // saved state yet. The pool is built once per instance. The random unlock draws from it
        // and removes each pick, and each ball bought or unlocked by video here leaves it too, so
        // no owned ball is drawn.
        for (int i = 1; i <= 20; i ++)
        {
            if (!PlayerPrefs.HasKey(UserDefaultsHandler.CharPrefix + i) || UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + i))
            {
                currencyUnlockBalls.Add(i);
            }
        }
    }
    public void btnBallsClicked()
    {
        // Child 0 and child 1 of each tab button are expected to hold Text components. The tab
        // that was clicked turns green, the other turns black, and then its progress bar is
        // redrawn.
        Text textBallProgress = (btnBalls.transform.GetChild(0)).gameObject.GetComponent<Text>();
        Text textBallProgressDec = (btnBalls.transform.GetChild(1)).gameObject.GetComponent<Text>();
        Text textTubeProgress = (btnTube.transform.GetChild(0)).gameObject.GetComponent<Text>();
        Text textTubeProgressDec = (btnTube.transform.GetChild(1)).gameObject.GetComponent<Text>();

        textBallProgress.color = Color.green;
        textBallProgressDec.color = Color.green;

        textTubeProgress.color = Color.black;
        textTubeProgressDec.color = Color.black;

        // setBallProgressBar returns at once unless the balls Toggle is on, so this call only
        // swaps the scroll views when the toggle has already changed.
        setBallProgressBar();
    }
    public void btnTubeClicked()
    {
        Text textBallProgress = (btnBalls.transform.GetChild(0)).gameObject.GetComponent<Text>();
        Text textBallProgressDec = (btnBalls.transform.GetChild(1)).gameObject.GetComponent<Text>();
        Text textTubeProgress = (btnTube.transform.GetChild(0)).gameObject.GetComponent<Text>();
        Text textTubeProgressDec = (btnTube.transform.GetChild(1)).gameObject.GetComponent<Text>();

        textTubeProgress.color = Color.green;
        textTubeProgressDec.color = Color.green;

        textBallProgress.color = Color.black;
        textBallProgressDec.color = Color.black;
        setTubeProgressBar();
    }
    float getCharMeterBall(string str)
    {
        // Parses a "numerator/denominator" string into a ratio, so "3/4" gives 0.75. A part that
        // fails to parse counts as 0, a string without "/" returns 0, and parts after a second "/"
        // are ignored. Float division never throws, so a zero denominator gives Infinity, or NaN
        // when the numerator is also 0.
        if (str.Contains("/"))
        {
            char[] seperator = { '/' };
            string[] split = str.Split(seperator);
            float numerator;
            float.TryParse(split[0], out numerator);
            float denominator;
            float.TryParse(split[1], out denominator);

            float result = numerator / denominator;

            return result;
        }
        else
            return 0;

    }

    /// <summary>
    /// Resets the pop-up to its locked look with every action button hidden, so each caller can
    /// then switch on only the buttons it needs.
    /// </summary>
    void hideAllButtons()
    {
        btnOkBig.SetActive(false);
        btnOkSmall.SetActive(false);
        btnWatchVideo.SetActive(false);
        btnCurrencyActive.SetActive(false);
        btnCurrencyInActive.SetActive(false);

        // The random unlock button is only ever hidden here, once the pool is empty; nothing in
        // this class shows it again.
        if (currencyUnlockBalls.Count == 0)
        {
            watchADRandomUnlockBtn.SetActive(false);
        }

        unlockTitle.SetActive(false);
        iconLock.SetActive(true);
        iconUnlock.SetActive(false);
    }

    public void OkClicked()
    {
        // Closes the pop-up and hides the ball preview that SetBallParentTrue shows.
        ballParent.gameObject.SetActive(false);
        popUp.SetActive(false);
    }

    public void OnCompleteVideAd()
    {
        // A lock status of 0 is written wherever something is unlocked, so 0 reads as unlocked.
        // The refresh then redraws the icons and the progress text.
        UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix + CharOnVideo, 0);

        setAllBallStatus();
    }

    void OnDisable()
    {
        // Paired with the subscription in OnEnable, so the ad reward reaches this object only
        // while it is enabled.
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteVideAd;
    }

    public void oneBallClicked(GameObject obj)
    {
        // Cell names are expected to be four letters followed by the number, so "Ball07" becomes
        // "07" and parses to 7. Any other name makes int.Parse throw.
        string str = obj.name;
        str = str.Remove(0, 4);
        int index = int.Parse(str);

        GameObject newTip = obj.transform.Find("newtips").gameObject;
        if(newTip.activeSelf)
        {
            newTip.SetActive(false);
        }

        // Opening the ball clears its "new" marker both on screen and in the shared list, so
        // SetFreshUnlockBallNewTip will not mark it again.
        if(ChallengeCompletedController.unlockBallIndexs.Contains(index))
        {
            ChallengeCompletedController.unlockBallIndexs.Remove(index);
        }

        // A locked ball opens a pop-up whose buttons depend on the index range. Balls 1 to 16
        // offer a gem purchase, 17 to 32 offer a rewarded video, and any other index shows only
        // the large OK button.
        if (UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + index))
        {
            hideAllButtons();

            if(index >= 1 && index <= 4)
            {
                btnOkSmall.SetActive(true);

                flashBoxBGImg.sprite = flashBoxBlueBGSp;

                // The gem balance compared here decides only whether the active or the inactive
                // price button appears; the number shown on the button is set on its own.
                if (UserDefaultsHandler.getGems() >= 500)
                {
                    btnCurrencyActive.SetActive(true);
                    btnCurrencyActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 2000;
                }
                else
                {
                    btnCurrencyInActive.SetActive(true);
                    btnCurrencyInActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 2000;
                }
            }

            else if (index >= 5 && index <= 8)
            {
                btnOkSmall.SetActive(true);
                flashBoxBGImg.sprite = flashBoxBlueBGSp;
                if (UserDefaultsHandler.getGems() >= 2000)
                {
                    btnCurrencyActive.SetActive(true);
                    btnCurrencyActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 2500;
                }
                else
                {
                    btnCurrencyInActive.SetActive(true);
                    btnCurrencyInActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 2500;
                }
            }

            else if (index >= 9 && index <= 12)
            {
                btnOkSmall.SetActive(true);
                flashBoxBGImg.sprite = flashBoxBlueBGSp;
                if (UserDefaultsHandler.getGems() >= 1000)
                {
                    btnCurrencyActive.SetActive(true);
                    btnCurrencyActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 3000;
                }
                else
                {
                    btnCurrencyInActive.SetActive(true);
                    btnCurrencyInActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 3000;
                }
            }

            else if (index >= 13 && index <= 16)
            {
                btnOkSmall.SetActive(true);
                flashBoxBGImg.sprite = flashBoxBlueBGSp;
                if (UserDefaultsHandler.getGems() >= 1500)
                {
                    btnCurrencyActive.SetActive(true);
                    btnCurrencyActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 4000;
                }
                else
                {
                    btnCurrencyInActive.SetActive(true);
                    btnCurrencyInActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + 4000;
                }
            }

            else if(index >= 17 && index <= 32)
            {
                // For video balls the remaining video count comes from the per-ball key. A count
                // of 0 leaves the button label blank, and a count of 3, for example, shows "3".
                selectedTube = index;
                btnOkSmall.SetActive(true);
                btnWatchVideo.SetActive(true);
                flashBoxBGImg.sprite = flashBoxGreenBGSp;
                int num = UserDefaultsHandler.GetCharWatchVideoNum(UserDefaultsHandler.charWatchVideoNumsPrefix + index);
                if (num == 0)
                {
                    btnWatchVideo.GetComponentInChildren<Text>(true).text = "";
                }
                else
                {
                    btnWatchVideo.GetComponentInChildren<Text>(true).text = "" + num + "";
                }
            }

            else
            {
                btnOkBig.SetActive(true);
                flashBoxBGImg.sprite = flashBoxRedBGSp;
            }

            popUp.SetActive(true);
            popUp.GetComponent<BallPopUpController>().showBall(index);

            // StartCoroutine with a string looks the method up by name, so renaming
            // SetBallParentTrue breaks this call. The 0.3 second delay gives the pop-up time to
            // appear before the ball preview is shown.
            StartCoroutine("SetBallParentTrue", 0.3f);
        }
        else
        {
            // An unlocked ball is selected and marked as tapped, and then every ball cell is
            // redrawn so the selected icon moves to it.
            UserDefaultsHandler.saveCharSelected(index);

            UserDefaultsHandler.setPlaneTapped(UserDefaultsHandler.CharTappedPrefix + index);
            
            setAllBallStatus();
        }
        // Stored in both branches, so selecting an unlocked ball also changes which item a later
        // unlockTube or video reward applies to.
        selectedTube = index;
    }

    private IEnumerator SetBallParentTrue(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Resets the rotation before showing the preview, so it starts from a neutral pose each
        // time it opens.
        ballParent.localRotation = Quaternion.Euler(Vector3.zero);
        ballParent.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteVideAd;
    }

    public void oneTubeClicked(GameObject obj)
    {
        // A tube's id is its position among its siblings, the same index setAllTubeStatus uses, so
        // the order of the children in the hierarchy sets the tube ids and prices.
        int index = obj.transform.GetSiblingIndex();

        if (UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + index))
        {            
                popUp.SetActive(true);
                popUp.GetComponent<BallPopUpController>().showTube(index);

                hideAllButtons();
                btnOkSmall.SetActive(true);
                // As with balls, the gem balance only chooses between the active and the inactive
                // price button. The purchase itself happens in unlockTube.
                if (tubePrice(index) <= UserDefaultsHandler.getGems())
                {
                    btnCurrencyActive.SetActive(true);
                    btnCurrencyActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + tubePrice(index);
                }
                else
                {
                    btnCurrencyInActive.SetActive(true);
                    btnCurrencyInActive.transform.Find("Text").gameObject.GetComponent<Text>().text = "" + tubePrice(index);
                }
            selectedTube = index;
        }
        else
        {
            UserDefaultsHandler.saveTubeSelected(index);
            setAllTubeStatus();
        }
    }

    void setAllBall()
    {
        GameObject ballParent = GameObject.FindGameObjectWithTag("Balls");
        // The loop starts at child 1 and looks up "ballicon" on the parent rather than on each
        // child, so every pass assigns a sprite to the same icon.
        for (int i = 1; i < ballParent.transform.childCount; i++) 
        {
            GameObject ballIcon = ballParent.transform.Find("ballicon").gameObject;
            Sprite charIcon = Resources.Load("CharSprite/Ball" + i, typeof(Sprite)) as Sprite;
            ballIcon.GetComponent<Image>().sprite = charIcon;
        }
    }


    public void setAllBallStatus()
    {
        // Finds the ball container by its "Balls" tag each time it runs, so the container must
        // exist and carry that tag whenever this is called.
        GameObject ballParent = GameObject.FindGameObjectWithTag("Balls");
        int selectedBallIndex = UserDefaultsHandler.getSelectedPlayer();
        
        for (int i = 0; i < ballParent.transform.childCount; i++)
        {
            GameObject obj = ballParent.transform.GetChild(i).gameObject;

            string s = obj.name;
            s = s.Remove(0, 4);
            int index = int.Parse(s);

            GameObject number = obj.transform.Find("number").gameObject;
            GameObject icon_selected = obj.transform.Find("icon_selected").gameObject;
            GameObject icon_lock = obj.transform.Find("icon_lock").gameObject;

            // Every indicator is hidden first and then switched on only where it applies, so no
            // state from an earlier refresh is left on a cell.
            icon_selected.SetActive(false);
            icon_lock.SetActive(false);
            number.SetActive(false);


            // The number badge shows a label with the remaining video count for video balls 17 to
            // 32, and the challenge status text from BallPopUpController for all other balls.
            if(index >= 17 && index <= 32)
            {
                number.transform.Find("Text").GetComponent<Text>().text = "视频 " + UserDefaultsHandler.GetCharWatchVideoNum(UserDefaultsHandler.charWatchVideoNumsPrefix + index);
            }
            else
            {
                number.transform.Find("Text").GetComponent<Text>().text = popUp.GetComponent<BallPopUpController>().getChallengeStatusForCharIndex(index);
            }
                

            if (UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + index))
            {
                number.SetActive(true);

                string textCompleted = popUp.GetComponent<BallPopUpController>().getChallengeStatusForCharIndex(index);

                icon_lock.SetActive(true);
            }
            else
            {
                icon_lock.SetActive(false);
            }

            if (selectedBallIndex == index)
            {
                icon_selected.SetActive(true);
            }
        }

        // Redraws the progress text too, but only when the balls tab is active.
        setBallProgressBar();
    }

    void setAllTubeStatus()
    {
        GameObject tubeParent = GameObject.FindGameObjectWithTag("Tubes");

        int selectedTubeIndex = UserDefaultsHandler.getSelectedTube();

        for (int i = 0; i < tubeParent.transform.childCount; i++)
        {
            GameObject obj = tubeParent.transform.GetChild(i).gameObject;

            GameObject icon_lock = obj.transform.Find("icon_lock").gameObject;
            GameObject icon_selected = obj.transform.Find("icon_selected").gameObject;
            GameObject number = obj.transform.Find("number").gameObject;
            GameObject numberTxt = number.transform.GetChild(0).gameObject;

            icon_lock.SetActive(false);

            // Every tube shows its price, but the badge is visible only while the tube is locked.
            numberTxt.GetComponent<Text>().text = "" + tubePrice(i);

            icon_selected.SetActive(false);
            number.SetActive(false);

            if (UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + i))
            {
                number.SetActive(true);
            }
            
           
            // When the vortex is set to random, no tube shows as selected.
            if(selectedTubeIndex == i && !UserDefaultsHandler.isVortexRandom())
            {
                icon_selected.SetActive(true);
            }
        }

        setTubeProgressBar();
    }

    public void setBallProgressBar()
    {
        if (!btnBalls.GetComponent<Toggle>().isOn)
            return;

        scrollTube.SetActive(false);
        scrollBalls.SetActive(true);

        int progress = 0;
        // Counts the indices from 0 to CharTotalNumber - 1 whose lock check returns false and
        // shows the count as "unlocked/total", for example "5/20".
        for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++)
        {
            if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.CharPrefix + i))
                progress++;
        }

        progressBar.GetComponent<Text>().text = "" + progress + "/" + UserDefaultsHandler.CharTotalNumber;
    }

    void setTotalGems()
    {
        textTotalGems.text = "" + UserDefaultsHandler.getGems();
    }

    public void setTubeProgressBar()
    {
        // Besides redrawing the text, these progress methods switch which scroll view is visible,
        // so calling either one also changes the visible tab.
        if (!btnTube.GetComponent<Toggle>().isOn)
            return;

        scrollBalls.SetActive(false);
        scrollTube.SetActive(true);

        int progress = 0;
        for (int i = 0; i < UserDefaultsHandler.TubeTotalNumber; i++)
        {
            if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + i))
                progress++;
        }

        progressBar.GetComponent<Text>().text = "" + progress + "/" + UserDefaultsHandler.TubeTotalNumber;
    }

    void setVortexNotification()
    {
        // The vortex notification shows only while UserDefaultsHandler reports some tube that can
        // be unlocked.
        imgVortexNotification.SetActive(false);

        if(UserDefaultsHandler.isAnyTubeUnlockAble())
        {
            imgVortexNotification.SetActive(true);
        }
    }

    private void showBallPopUp(int index)
    {
    }

    public void showGameScene()
    {
        ScenePlayer.sceneBasicGame();
    }

    private void showTubePopUp(int index)
    {

    }


    private void showWatchAVideoPopUp()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Order matters here. Ball 1 and tube 0 are forced unlocked, and ball 1 marked tapped,
        // before anything is drawn. New tips come before the status refresh, which later sets
        // icon_lock from the saved lock state but leaves each newtips object as it was.
        ballParent.gameObject.SetActive(false);

        UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix + 1, 0);
        UserDefaultsHandler.setPlaneTapped(UserDefaultsHandler.CharTappedPrefix + 1);
        UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.TubePrefix + 0, 0);

        SetFreshUnlockBallNewTip();

        setAllTubeStatus();
        setAllBallStatus();

        // The tube list is hidden and the balls tab is drawn, so the screen opens on the balls
        // tab.
        scrollTube.SetActive(false);
        setTotalGems();
        setBallProgressBar();
    }

    public void startVideo()
    {
        // Closes the pop-up first, then plays AdDisplayer's rewarded ad; its completion event runs
        // OnCompleteVideAd through the subscription made in OnEnable.
        OkClicked();
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    void toggleKey(string key)
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a key that was never set becomes 1.
        if (PlayerPrefs.GetInt(key) == 1)
        {
            PlayerPrefs.SetInt(key, 0);
        }
        else
        {
            PlayerPrefs.SetInt(key, 1);
        }
    }

    public int tubePrice(int index)
    {
        return UserDefaultsHandler.getTubePriceForIndex(index);
    }

    public void unlockTube()
    {
        ballParent.gameObject.SetActive(false);

        // Which purchase runs is decided by the scroll view that is visible, and selectedTube is
        // read as a ball index on the balls tab and as a tube index on the tubes tab.
        if (scrollBalls.activeSelf)
        {
            // Ball purchases here check for 500 gems, take 500 gems, and record 500 as spent. The
            // ball also leaves the random unlock pool, so it cannot be drawn later.
            if (UserDefaultsHandler.getGems() >= 500)
            {
                OkClicked();

                UserDefaultsHandler.addGems(-500);

                UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix + selectedTube, 0);
                currencyUnlockBalls.Remove(selectedTube);
                setAllBallStatus();
                UserDefaultsHandler.saveGemsSpend(500);

                setTotalGems();
            }
        }
        else
        {
            // Tube purchases take the price from UserDefaultsHandler. With a price of 800 and 1000
            // gems, for example, 800 is taken and 200 remains. If the balance is short, nothing
            // happens and the pop-up stays open.
            if (tubePrice(selectedTube) <= UserDefaultsHandler.getGems())
            {
                OkClicked();

                UserDefaultsHandler.addGems(-tubePrice(selectedTube));

                UserDefaultsHandler.saveTubeLockStatus(UserDefaultsHandler.TubePrefix + selectedTube, 0);
                setAllTubeStatus();

                UserDefaultsHandler.saveGemsSpend(tubePrice(selectedTube));

                setTotalGems();
            }
        }
    }

    void Update()
    {
        // Runs the ball page snapping every frame, before any ad reward is handled.
        BallScrollPageEffect();
        // FB and AdMob report completion through flags, so an ad shown through them raises its
        // reward flag only once one of them reports it complete.
        if (FBAdManager.IsCompleteRewardedVideoPlay() || AdmobManager.IsCompleteRewardVideo)
        {
            rewardCurrencyVideoPlaying |= rewardCurrencyVideoShowing;
            rewardUnlockSkinVideoPlaying |= rewardUnlockSkinVideoShowing;
            rewardCurrencyVideoShowing = rewardUnlockSkinVideoShowing = false;
        }
        if (rewardCurrencyVideoPlaying)
        {
            // Each flag is cleared before the reward is granted, so one finished video pays out
            // only once. The FB or AdMob completion flag is then reset and a new video loaded, so
            // the next check at the top of Update does not see the same completion again.
            rewardCurrencyVideoPlaying = false;

            if (FBAdManager.IsCompleteRewardedVideoPlay())
            {
                FBAdManager.ResetRewardedVideo();
                FBAdManager.LoadRewardedVideo();
            }
            else if (AdmobManager.IsCompleteRewardVideo)
            {
                AdmobManager.IsCompleteRewardVideo = false;
                AdmobManager.LoadRewardVideo();
            }

            // A finished currency video adds 400 gems and shows the reward box.
            UserDefaultsHandler.addGems(400);
            setTotalGems();
            rewardCurrencyFlashbox.gameObject.SetActive(true);
        }

        if (rewardUnlockSkinVideoPlaying)
        {
            rewardUnlockSkinVideoPlaying = false;

            if (FBAdManager.IsCompleteRewardedVideoPlay())
            {
                FBAdManager.ResetRewardedVideo();
                FBAdManager.LoadRewardedVideo();
            }
            else if (AdmobManager.IsCompleteRewardVideo)
            {
                AdmobManager.IsCompleteRewardVideo = false;
                AdmobManager.LoadRewardVideo();
            }

            // Each finished video lowers the saved count for the ball in selectedTube by one. For
            // example, a count of 2 needs two videos, and when it reaches 0 the ball is unlocked
            // and removed from the random pool. A count that is already 0 changes nothing apart
            // from the refresh.
            int num = UserDefaultsHandler.GetCharWatchVideoNum(UserDefaultsHandler.charWatchVideoNumsPrefix + selectedTube);
            if (num > 0)
            {
                num -= 1;
                UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + selectedTube, num);

                int numAfter = UserDefaultsHandler.GetCharWatchVideoNum(UserDefaultsHandler.charWatchVideoNumsPrefix + selectedTube);
                if (num == 0)
                {
                    UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix + selectedTube, 0);
                    currencyUnlockBalls.Remove(selectedTube);
                }
            }

            setAllBallStatus();
        }
    }

    public void WatchAdUnlockBall()
    {
        OkClicked();

        // The Baidu ad is preferred when it is loaded, and its callback sets the reward flag
        // directly. Otherwise FB is tried before AdMob, and only the Showing flag is set, which
        // Update later turns into a reward. If no source is ready, the pop-up closes and nothing
        // else happens.
        if(BaiduVideoAD.Instance.IsLoaded)
        {
            BaiduVideoAD.Instance.ShowAD(new UnityEngine.Events.UnityAction(() =>
            {
                rewardUnlockSkinVideoPlaying = true;
            }));
        }
        else
        {
            if (FBAdManager.IsRewardedVideoReady())
            {
                rewardUnlockSkinVideoShowing = true;
                FBAdManager.ShowRewardedVideo();
            }
            else if (AdmobManager.IsRewardVideoReady())
            {
                rewardUnlockSkinVideoShowing = true;
                AdmobManager.ShowRewardVideo();
            }
        }
      
    }

    public void OnClickWatchADCurrency()
    {
        // Uses the same source order as WatchAdUnlockBall, but it sets the currency flags and does
        // not close the pop-up.
        if (BaiduVideoAD.Instance.IsLoaded)
        {
            BaiduVideoAD.Instance.ShowAD(new UnityEngine.Events.UnityAction(() =>
            {
                rewardCurrencyVideoPlaying = true;
            }));
        }
        else
        {
            if (FBAdManager.IsRewardedVideoReady())
            {
                rewardCurrencyVideoShowing = true;
                FBAdManager.ShowRewardedVideo();
            }
            else if (AdmobManager.IsRewardVideoReady())
            {
                rewardCurrencyVideoShowing = true;
                AdmobManager.ShowRewardVideo();
            }
        }
    }

    public void OnClickRandomUnlock()
    {
        // Needs at least 2000 gems and a non-empty pool. Random.Range with ints excludes its upper
        // bound, so the pick is always a valid position. For example, with the pool {3, 7, 12} and
        // a roll of 1, ball 7 is unlocked and the pool becomes {3, 12}.
        if(UserDefaultsHandler.getGems() >= 2000 && currencyUnlockBalls.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, currencyUnlockBalls.Count);
            int unlockCharIndex = currencyUnlockBalls[randomIndex];
            currencyUnlockBalls.Remove(unlockCharIndex);

            if (currencyUnlockBalls.Count == 0)
            {
                watchADRandomUnlockBtn.SetActive(false);
            }

            UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix + unlockCharIndex, 0);
            // The pop-up is reused in its unlocked look, with the unlock title, the open lock icon
            // and only the large OK button. Gems are taken after the pop-up opens, and the screen
            // is refreshed after that.
            hideAllButtons();
            unlockTitle.SetActive(true);
            iconLock.SetActive(false);
            iconUnlock.SetActive(true);
            btnOkBig.SetActive(true);
            popUp.SetActive(true);
            popUp.GetComponent<BallPopUpController>().showUnlockBall(unlockCharIndex);
            StartCoroutine("SetBallParentTrue", 0.3f);
            UserDefaultsHandler.addGems(-2000);
            setTotalGems();
            setAllBallStatus();
        }
    }

    /// <summary>
    /// State for the ball list's snap scrolling. downX and upX hold the pointer x at press and
    /// release, dragDir holds the drag direction of the current frame, and targetScrollValue holds
    /// the page the list moves toward while isAutoScroll is true.
    /// </summary>
    float downX, upX;
    int dragDir;
    float targetScrollValue;
    bool isAutoScroll;
    float ballScrollValue;
    float ballScrollPrevValue;
    public void BallScrollPageEffect()
    {
        dragDir = 0;
        if(Input.GetMouseButtonDown(0))
        {
            // A new press stops any snap in progress so the ScrollRect follows the drag.
            isAutoScroll = false;
            downX = Input.mousePosition.x;
        }
        // The button group can be clicked only when the list rests on the first page, at position
        // 0. Its alpha falls by 5 for each unit of scroll, so at 0.1 the alpha is 0.5 and from 0.2
        // on it is 0 or lower.
        if(scrollBalls.GetComponent<ScrollRect>().horizontalNormalizedPosition > 0)
        {
            buttonGroup.interactable = false;
        }
        else
        {
            buttonGroup.interactable = true;
        }
        buttonGroup.alpha = 1 - 5 * scrollBalls.GetComponent<ScrollRect>().horizontalNormalizedPosition;
        if(Input.GetMouseButtonUp(0))
        {
            upX = Input.mousePosition.x;
            // A release at least 1 pixel away from the press counts as a drag. Moving right gives
            // 1 and moving left gives -1.
            if (upX - downX <= -1)
            {
                dragDir = -1;
            }
            else if (upX - downX >= 1)
            {
                dragDir = 1;
            }

            if(dragDir != 0)
            {
                isAutoScroll = true;

                float curValue = scrollBalls.GetComponent<ScrollRect>().horizontalNormalizedPosition;

                // The list snaps between three pages at 0, 0.504 and 1. Dragging right moves back
                // one page, so 0.7 goes to 0.504 and 0.3 goes to 0. Dragging left moves forward,
                // so 0.3 goes to 0.504 and 0.6 goes to 1. Positions outside the ranges checked
                // here keep the previous target.
                if(dragDir > 0)
                {
                    if(curValue <= 0.5f)//0~0.5
                    {
                        ballScrollPrevValue = 0;
                        targetScrollValue = 0;
                    }
                    else if (curValue <= 0.995f)//0.505 ~ 1
                    {
                        ballScrollPrevValue = 0.504f;
                        targetScrollValue = 0.504f;
                    }
                }
                else if(dragDir < 0)
                {
                    if (curValue >= 0.508f)//0.505 ~ 1
                    {
                        ballScrollPrevValue = 1;
                        targetScrollValue = 1;
                    }
                    else if (curValue >= 0.006f)//0~0.5
                    {
                        ballScrollPrevValue = 0.504f;
                        targetScrollValue = 0.504f;
                    }
                }
            }
            else
            {
                isAutoScroll = false;
            }
        }
        if(isAutoScroll)
        {
            // Moves at most 0.02 per frame, so going from 0.7 to 0.504 takes about ten frames.
            scrollBalls.GetComponent<ScrollRect>().horizontalNormalizedPosition = Mathf.MoveTowards(scrollBalls.GetComponent<ScrollRect>().horizontalNormalizedPosition, targetScrollValue, 0.02f);
        }
    }

    public void SetFreshUnlockBallNewTip()
    {
        // Uses the ball indices in ChallengeCompletedController.unlockBallIndexs. The cell name
        // pads indices below 10 with a zero, so 7 becomes "Ball07", the same form that
        // oneBallClicked strips back to a number.
        if (ChallengeCompletedController.unlockBallIndexs.Count > 0)
        {
            string ballNameStr = string.Empty;

            GameObject ballParent = GameObject.FindGameObjectWithTag("Balls");

            for (int i = 0; i < ChallengeCompletedController.unlockBallIndexs.Count; i++)
            {
                if(ChallengeCompletedController.unlockBallIndexs[i] < 10)
                {
                    ballNameStr = "Ball0" + ChallengeCompletedController.unlockBallIndexs[i];
                }
                else
                {
                    ballNameStr = "Ball" + ChallengeCompletedController.unlockBallIndexs[i];
                }
                GameObject ball = ballParent.transform.Find(ballNameStr).gameObject;
                GameObject iconLockFind = ball.transform.Find("icon_lock").gameObject;
                GameObject newTip = ball.transform.Find("newtips").gameObject;
                // Hides the lock icon and shows the "new" marker on each listed ball.
                // oneBallClicked clears the marker again when the player opens that ball.
                iconLockFind.SetActive(false);
                newTip.SetActive(true);
            }
        }
    }
}
