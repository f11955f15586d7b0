/*
 * Drives the menu and game-over buttons through a HostRun, which takes a semicolon-separated
 * script (click, show, prefs, frames, seed, scene, swipe, video) and returns the text it logs.
 * Assertions read that log. HostRun.Shown gives the latest report of a named object. HostRun.Next
 * gives the first report of it after a given command, and HostRun.After gives everything logged
 * after a command. One host keeps its stored preferences across Play calls, so a later Play sees
 * what an earlier one saved. host.Prefs seeds values before a script runs.
 */
using Xunit;

namespace Tests
{
    /// <summary>BasicGame's menu and game-over buttons, clicked from the host.</summary>
    public class MenuTests
    {
        [Fact]
        public void TheSoundButtonMutesBothSourcesAndTheChoiceHoldsAtTheNextStart()
        {
            using (HostRun host = new HostRun())
            {
                // Turns sound off, looks at both icons, then starts a run and dumps the
                // preferences. This shows the choice is stored as SoundOnOff 0 and that the music
                // is logged as muted.
                string output = host.Play("click btnSound;show iconSoundOn;show iconSoundOff;click btnTapToStart;prefs");
                Assert.Contains("image hidden", HostRun.Shown(output, "iconSoundOn"));
                Assert.Contains("image shown", HostRun.Shown(output, "iconSoundOff"));
                Assert.Contains("Audio BGM: bgm (muted)", output);
                Assert.Contains("SoundOnOff = 0", output);
                // The second Play on the same host reads the stored choice back. The second
                // btnSound click turns sound on again, and the gift sound checks the result.
                string next = host.Play("show iconSoundOff;click btnTapToStart;click btnSound;click btnGift");
                Assert.Contains("image shown", HostRun.Shown(next, "iconSoundOff"));
                Assert.Contains("Audio BGM: bgm (muted)", next);
                // The trailing newline pins the whole log line, so a "(muted)" suffix after
                // soundRewarded would fail the check.
                Assert.Contains("Audio SoundManager: soundRewarded\n", next);
            }
        }

        [Fact]
        public void TheVibrationButtonFlipsItsIconAndObstaclesVibrateOnlyWhenItIsOn()
        {
            using (HostRun host = new HostRun())
            {
                // Seed 4 with the 80-pixel swipe passes the first ring and then hits the second,
                // so the run ends on an obstacle hit, which is where vibration is logged.
                const string run = "seed 4;scene BasicGame;click btnTapToStart;frames 20;swipe 80;frames 100;";
                Assert.Contains("Handheld.Vibrate", host.Play(run));
                // Vibration is switched off and the preferences are dumped before the same run is
                // replayed. The icons and VibrationEnabled 0 are checked alongside the absence of
                // any vibrate call.
                string off = host.Play("click btnVibration;show iconShock;show iconMute;prefs;" + run);
                Assert.Contains("image hidden", HostRun.Shown(off, "iconShock"));
                Assert.Contains("image shown", HostRun.Shown(off, "iconMute"));
                Assert.Contains("VibrationEnabled = 0", off);
                Assert.DoesNotContain("Handheld.Vibrate", off);
            }
        }

        [Fact]
        public void TheSettingsOpenAndCloseAndDayAndNightSwapTheTube()
        {
            using (HostRun host = new HostRun())
            {
                // Opens settings and toggles day/night twice, showing Tube0 after the first toggle
                // and Tube1 after the second. It then closes settings so the container's last
                // report is its closed state.
                string output = host.Play("click btnSetting;show btnSettingContainer;show btnSettingBg;show btnSetting/settingDown;click btnDayNight;show Tube0/TubeMesh;prefs;click btnDayNight;show Tube1/TubeMesh;click btnSettingClose;show btnSettingContainer");
                Assert.Contains("btnSettingContainer: active", output);
                Assert.Contains("btnSettingBg: active", output);
                // TrimEnd drops the trailing newline, so the report must end exactly with the
                // animator state name.
                Assert.EndsWith("animator SettingdownShow", HostRun.Shown(output, "btnSetting/settingDown").TrimEnd());
                // Next picks the Tube0 report that follows the first toggle. The Tube1 report
                // after the second toggle shows the other texture.
                Assert.Contains("texture TubeTextures/Tube2", HostRun.Next(output, "click btnDayNight", "Tube0/TubeMesh"));
                Assert.Contains("SelectedTube = 1", output);
                Assert.Contains("texture TubeTextures/Tube1", HostRun.Shown(output, "Tube1/TubeMesh"));
                Assert.StartsWith("btnSettingContainer: inactive", HostRun.Shown(output, "btnSettingContainer"));
            }
        }

        [Fact]
        public void TheDailyGiftPaysItsRewardThroughTheRewardPopUpOnceADay()
        {
            using (HostRun host = new HostRun())
            {
                // A starting balance of 20 makes the saved total 20 plus the drawn reward.
                host.Prefs("Gems4=20");
                // Seed 2 fixes the random reward. RewardUI is shown right after the click and
                // again 100 frames later to catch it opening and closing.
                string output = host.Play("show btnGift;seed 2;click btnGift;show btnGift;show RewardUI;show textReward;frames 100;show RewardUI;show textTotalCurrency;prefs");
                // Takes the digits from the first logged text of the form "+N", which is the
                // textReward report. For example, "+87" yields 87.
                string reward = System.Text.RegularExpressions.Regex.Match(output, "text \"\\+(\\d+)\"").Groups[1].Value;
                Assert.InRange(int.Parse(reward), 50, 150);
                Assert.StartsWith("btnGift: inactive", HostRun.Shown(output, "btnGift"));
                // Right after the click the pop-up is open. The Shown check below sees it closed
                // once the 100 frames have run.
                Assert.StartsWith("RewardUI: active", HostRun.Next(output, "click btnGift", "RewardUI"));
                Assert.StartsWith("RewardUI: inactive", HostRun.Shown(output, "RewardUI"));
                // The displayed total and the saved Gems4 must both equal 20 plus the reward; a
                // reward of 87 gives 107.
                Assert.Contains("text \"" + (20 + int.Parse(reward)) + "\"", HostRun.Shown(output, "textTotalCurrency"));
                Assert.Contains("Gems4 = " + (20 + int.Parse(reward)), output);
                // The first command reported the gift button, so Next after "show btnGift" is its
                // state before the claim.
                Assert.StartsWith("btnGift: active", HostRun.Next(output, "show btnGift", "btnGift"));
                // A fresh Play on the same host still finds the claim stored, so the gift stays
                // hidden.
                Assert.StartsWith("btnGift: inactive", HostRun.Shown(host.Play("show btnGift"), "btnGift"));
                // Overwriting the stored last-claim time makes the gift available again on the
                // next Play.
                host.Prefs("DailyRewardLastTime=20261201120000");
                Assert.StartsWith("btnGift: active", HostRun.Shown(host.Play("show btnGift"), "btnGift"));
            }
        }

        [Fact]
        public void TheFreeDailyWheelOpensTheWheelAndHidesForTheRestOfTheDay()
        {
            using (HostRun host = new HostRun())
            {
                string output = host.Play("show freeFortuneWheelBtn;click freeFortuneWheelBtn");
                // The button is offered before any use, and its click loads the FortuneWheel
                // scene.
                Assert.StartsWith("freeFortuneWheelBtn: active", HostRun.Shown(output, "freeFortuneWheelBtn"));
                Assert.Contains("scene FortuneWheel", HostRun.After(output, "click freeFortuneWheelBtn"));
                // A later Play on the same host finds the day's wheel used and hides the button.
                Assert.StartsWith("freeFortuneWheelBtn: inactive", HostRun.Shown(host.Play("show freeFortuneWheelBtn"), "freeFortuneWheelBtn"));
            }
        }

        [Fact]
        public void AVideoForCoinsPaysTheRewardedCoins()
        {
            using (HostRun host = new HostRun())
            {
                // With no preset balance, the 400-coin reward leaves Gems4 at exactly 400, and the
                // button hides once the video is used.
                string output = host.Play("click btnVideoAds;show textReward;show btnVideoAds;frames 100;prefs");
                Assert.Contains("text \"+400\"", HostRun.Shown(output, "textReward"));
                Assert.StartsWith("btnVideoAds: inactive", HostRun.Shown(output, "btnVideoAds"));
                Assert.Contains("Gems4 = 400", output);
                // "video none" leaves no rewarded video available: nothing is shown and the
                // balance stays at 400.
                string none = host.Play("video none;click btnVideoAds;prefs");
                Assert.DoesNotContain("BaiduVideoAD: rewarded video shown", none);
                Assert.Contains("Gems4 = 400", none);
                // The coins video is no second-chance video: the next run still offers one.
                string run = host.Play("seed 4;scene BasicGame;click btnVideoAds;click btnTapToStart;frames 80;show btnOneMoreLifeBackground");
                Assert.StartsWith("btnOneMoreLifeBackground: active", HostRun.Shown(run, "btnOneMoreLifeBackground"));
            }
        }

        // Seed 4 dies at the second ring; the second death ends the round.
        const string Round = "seed 4;scene BasicGame;click btnTapToStart;frames 20;swipe 80;frames 100;click btnOneMoreLife;click btnTapToStart;frames 80;prefs";

        [Fact]
        public void TheCoinMultiplierCountsEachCoinForTwoRoundsThenGoesBackToOne()
        {
            using (HostRun host = new HostRun())
            {
                // The multiplier video stores a factor of 5 for 2 rounds and hides its button.
                string video = host.Play("click btnCurrencyMulti;show btnCurrencyMulti;prefs");
                Assert.StartsWith("btnCurrencyMulti: inactive", HostRun.Shown(video, "btnCurrencyMulti"));
                // The preference dump lists these two keys on consecutive lines, so one Contains
                // checks both values together.
                Assert.Contains("CurrencyMultiplier = 5\nCurrencyMultiplierRound = 2", video);
                // Seed 35 puts a coin in the first ring's gap, 127.5 degrees round; a swipe of 255
                // pixels steers the ball onto it.
                const string coin = "ObstacleBuildBox0/CircularLongCubesWithCoin(Clone)/Coins/Coin5";
                // Coin5 is reported once before the swipe and once after it, and the currency text
                // is read after the pickup.
                string run = host.Play("seed 35;scene BasicGame;click btnTapToStart;frames 20;show " + coin + ";swipe 255;frames 45;show " + coin + ";show textCurrency");
                // After 20 frames the coin is still in place; the Shown check that follows sees it
                // collected.
                Assert.StartsWith(coin + ": active", HostRun.Next(run, "frames 20", coin));
                Assert.StartsWith(coin + ": inactive", HostRun.Shown(run, coin));
                Assert.Contains("Audio SoundManager: soundCurrency", run);
                // One coin counted with factor 5 shows as "5".
                Assert.Contains("text \"5\"", HostRun.Shown(run, "textCurrency"));
                // Each full Round uses up one multiplied round: 2 becomes 1, then 0. The third
                // round, which starts at 0, puts the factor back to 1.
                Assert.Contains("CurrencyMultiplier = 5\nCurrencyMultiplierRound = 1", host.Play(Round));
                Assert.Contains("CurrencyMultiplier = 5\nCurrencyMultiplierRound = 0", host.Play(Round));
                Assert.Contains("CurrencyMultiplier = 1\nCurrencyMultiplierRound = 0", host.Play(Round));
            }
        }

        [Fact]
        public void TheLevelBoosterVideoLevelsUp()
        {
            using (HostRun host = new HostRun())
            {
                // Stored level 3 with an overfilled bar of 120 percent.
                host.Prefs("ProgressBarLevel3=3;ProgressBarPercentage=120");
                string output = host.Play("click btnLevelBooster;show textLvl;show btnFortuneWheel;prefs");
                Assert.Contains("LevelCompleted next level", output);
                // The shown level is one above the stored one. The booster moves the stored level
                // from 3 to 4, so the text reads "Lv.5", and the bar resets to 0.
                Assert.Contains("text \"Lv.5\"", HostRun.Shown(output, "textLvl"));
                Assert.StartsWith("btnFortuneWheel: active", HostRun.Shown(output, "btnFortuneWheel"));
                Assert.Contains("ProgressBarLevel3 = 4\nProgressBarPercentage = 0", output);
            }
        }

        [Fact]
        public void ShareLikeAndRateHandTheirTextAndAddresses()
        {
            using (HostRun host = new HostRun())
            {
                // The share text carries the stored high score of 33.
                host.Prefs("HighScore=33");
                // Share-page and rate are clicked inside the settings panel. The remaining buttons
                // are clicked on the menu, and their log lines are checked below.
                string output = host.Play("click btnSetting;click btnShareFB;click btnRate;click btnSettingClose;click btnTapToStart;click btnTester;click btnShare;click btnLike");
                Assert.Contains("MobileNativeShare: Yeahhh! My High Score is 33 points in #RollyVortex ! Can You beat my Score?", output);
                Assert.Contains("Application.OpenURL: https://www.facebook.com/examplestudio/", output);
                Assert.Contains("FBAdManager.Share", output);
                Assert.Contains("Application.OpenURL: market://details?id=YOUR_ID", output);
            }
        }

        [Fact]
        public void RemoveAdsDoesNotPaySoNoClickGivesPremium()
        {
            using (HostRun host = new HostRun())
            {
                // Clicking remove-ads then running five frames logs no purchase and never hides
                // the banner.
                string output = host.Play("click btnRemoveAds;frames 5;prefs");
                Assert.DoesNotContain("IAP_Purchased", output);
                Assert.DoesNotContain("Hiding banner", output);
                // An empty script on the same host still shows the banner, so no premium state was
                // stored.
                Assert.Contains("Showing banner ...", host.Play(""));
            }
        }

        [Fact]
        public void TheMenuButtonsOpenTheirScenes()
        {
            using (HostRun host = new HostRun())
            {
                Assert.Contains("scene FortuneWheel", host.Play("click btnFortuneWheelPlay"));
                Assert.Contains("scene CharSelectorShop", host.Play("click btnShop"));
                Assert.Contains("scene MissionGame", host.Play("click btnMission"));
                // The random-character scene needs 500 gems: 499 does not open it and 500 does.
                host.Prefs("Gems4=499");
                Assert.DoesNotContain("scene RandomCharUnlocker", host.Play("click btnRandomChar"));
                host.Prefs("Gems4=500");
                Assert.Contains("scene RandomCharUnlocker", host.Play("click btnRandomChar"));
                // Each logo click is counted, so two clicks log a count of 2.
                Assert.Contains("logo clicked count = 2", host.Play("click imageGameLogo;click imageGameLogo"));
            }
        }
    }
}
