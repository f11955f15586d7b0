/*
 * Starts BasicGame in this process through InGame and checks the rules behind its menu: the
 * once-a-day reward, when the level booster button shows, when an interstitial is due, and that
 * only the purchase's success removes ads. Each test calls InGame.Start, which clears PlayerPrefs
 * before loading the scene, and the class sits in the InGame collection so these tests run one at
 * a time.
 */
using System;
using System.IO;
using FenvaZo;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules behind BasicGame's buttons, on the scripts of a running game.</summary>
    [Collection("InGame")]
    public class MenuRuleTests
    {
        [Fact]
        public void TheDailyRewardIsCollectedOnceADay()
        {
            InGame.Start();
            DailyRewardController daily = DailyRewardController.Instance;
            Assert.True(daily.CanRewardNow());
            daily.rewardCollected();
            Assert.False(daily.CanRewardNow());
            // Backdating the stored time by a day, in the same yyyyMMddHHmmss text, is what makes
            // the reward due again.
            PlayerPrefs.SetString(DailyRewardController.LastRewardKey, DateTime.Now.AddDays(-1).ToString("yyyyMMddHHmmss"));
            Assert.True(daily.CanRewardNow());
            // Assert.InRange is inclusive, so all 200 draws must land between minReward and
            // maxReward, ends included.
            for (int i = 0; i < 200; i++) Assert.InRange(daily.GetRandomReward(), daily.minReward, daily.maxReward);
        }

        [Fact]
        public void TheLevelBoosterShowsOnceANewLevelIsHalfFullAndAVideoIsReady()
        {
            // The level last offered is kept for the whole process, so each case takes a higher level.
            InGame.Start("BasicGame", "ProgressBarLevel3=20;ProgressBarPercentage=49");
            Assert.False(InGame.Find("btnLevelBooster").activeSelf);
            // The flag is cleared before the next Start, so the level-21 case loads with no video
            // ready; it is set again only afterwards.
            BaiduVideoAD.Instance.IsLoaded = false;
            InGame.Start("BasicGame", "ProgressBarLevel3=21;ProgressBarPercentage=120");
            BaiduVideoAD.Instance.IsLoaded = true;
            Assert.False(InGame.Find("btnLevelBooster").activeSelf);
            InGame.Start("BasicGame", "ProgressBarLevel3=22;ProgressBarPercentage=50");
            Assert.True(InGame.Find("btnLevelBooster").activeSelf);
            // Repeats level 22, already offered in the case above, and expects the button hidden.
            InGame.Start("BasicGame", "ProgressBarLevel3=22;ProgressBarPercentage=120");
            Assert.False(InGame.Find("btnLevelBooster").activeSelf);
        }

        [Fact]
        public void AnInterstitialWaitsForTheFirstDelayThenForTheDelayOrTheGamesBetween()
        {
            InGame.Start();
            InterstitialAdDisplayConditions conditions = new InterstitialAdDisplayConditions(2, 3, 2);
            conditions.GamePlayed();
            conditions.GamePlayed();
            // Time counts whole frames at 60 per second, so 119 frames fall just short of two
            // simulated seconds and the 120th reaches them.
            InGame.Frames(119);
            Assert.False(conditions.AreConditionsMet());
            InGame.Frames(1);
            Assert.True(conditions.AreConditionsMet());

            conditions.InterstitialDisplayed();
            conditions.GamePlayed();
            // 179 frames stay under three seconds, so here it is the second game, not the time,
            // that turns the check true.
            InGame.Frames(179);
            Assert.False(conditions.AreConditionsMet());
            conditions.GamePlayed();
            Assert.True(conditions.AreConditionsMet());

            conditions.InterstitialDisplayed();
            InGame.Frames(179);
            Assert.False(conditions.AreConditionsMet());
            InGame.Frames(1);
            Assert.True(conditions.AreConditionsMet());
        }

        [Fact]
        public void OnlyThePurchasesSuccessGivesPremiumAndHidesTheBanner()
        {
            InGame.Start();
            UIManager ui = InGame.Find<UIManager>("UIManager");
            ui.clickRemoveAds();
            Assert.False(AdDisplayer.IsAdRemoved());
            // Console output is captured to catch the banner message and restored in finally, so a
            // throwing purchase does not leave later output captured.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try { ui.purchaseRemoveAds(); }
            finally { Console.SetOut(console); }
            Assert.True(AdDisplayer.IsAdRemoved());
            Assert.Equal(1, PlayerPrefs.GetInt(UserDefaultsHandler.IAP_Purchased));
            Assert.Contains("Hiding banner for ad unit banner-unit", log.ToString());
        }
    }
}
