/*
 * Drives the ball and tube shop through HostRun and checks the text it reports. Each test may
 * first set stored preferences with Prefs, then runs one semicolon-separated script of clicks,
 * shows, frame steps, swipes, seeds and prefs dumps through Play, and searches the returned
 * output. Without a scene name the script starts on the opening screen and reaches the shop
 * through btnShop; with "CharSelectorShop" it starts in the shop. As the tests use them, Shown
 * reads the latest show of a name and Next reads the first show of a name after a given command,
 * so an object shown twice can be checked at both points.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The shop, CharSelectorShop, from the host.</summary>
    public class ShopTests
    {
        [Fact]
        public void TheShopOpensOnTheBallsWithTheirLocksPricesAndCountThenTheTubes()
        {
            // Disposing the host at the end of the using block ends the run even when an assertion
            // throws.
            using (HostRun host = new HostRun())
            {
                // The first half checks the ball page; clicking btnTube then switches pages, so
                // later shows of btnBalls and progressBar read the tube state.
                string output = host.Play("click btnShop;show Ball01/icon_selected;show Ball01/icon_lock;show Ball02/icon_lock;show Ball02/number/Text;show Ball18/number/Text;"
                    + "click btnTube;show btnBalls;show scrollBalls;show scrollTube;show progressBar;show Tube00/icon_selected;show Tube01/number;show Tube00/number;show Tube01/number/Text;show Tube12/number/Text");
                // Both btnBalls and progressBar are shown only after btnTube, so these two checks
                // read the ball-page values from the block printed when the shop opens.
                string balls = HostRun.After(output, "click btnShop");
                Assert.Contains("btnBalls: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 2, toggle on", balls);
                // With nothing bought, one of 48 balls and one of 20 tubes count as owned.
                Assert.Contains("progressBar: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 0, text \"1/48\"", balls);
                Assert.StartsWith("Ball01/icon_selected: active", HostRun.Next(output, "show Ball01/icon_selected", "Ball01/icon_selected"));
                Assert.StartsWith("Ball01/icon_lock: inactive", HostRun.Next(output, "show Ball01/icon_lock", "Ball01/icon_lock"));
                Assert.StartsWith("Ball02/icon_lock: active", HostRun.Next(output, "show Ball02/icon_lock", "Ball02/icon_lock"));
                // Ball02 is sold for gems, while Ball18 shows a video count that starts at zero.
                Assert.Contains("text \"2000宝石\"", HostRun.Shown(output, "Ball02/number/Text"));
                Assert.Contains("text \"视频 0\"", HostRun.Shown(output, "Ball18/number/Text"));
                Assert.Contains("toggle off", HostRun.Shown(output, "btnBalls"));
                Assert.StartsWith("scrollBalls: inactive", HostRun.Shown(output, "scrollBalls"));
                Assert.StartsWith("scrollTube: active", HostRun.Shown(output, "scrollTube"));
                Assert.Contains("text \"1/20\"", HostRun.Shown(output, "progressBar"));
                Assert.StartsWith("Tube00/icon_selected: active", HostRun.Shown(output, "Tube00/icon_selected"));
                Assert.StartsWith("Tube01/number: active", HostRun.Shown(output, "Tube01/number"));
                // The owned, selected Tube00 hides its price, while locked tubes show theirs: 2000
                // for Tube01 and 3000 for Tube12.
                Assert.StartsWith("Tube00/number: inactive", HostRun.Shown(output, "Tube00/number"));
                Assert.Contains("text \"2000\"", HostRun.Shown(output, "Tube01/number/Text"));
                Assert.Contains("text \"3000\"", HostRun.Shown(output, "Tube12/number/Text"));
            }
        }

        [Fact]
        public void ALockedBallOpensItsPopUpAndBuyingUnlocksItAndTheNextRunUsesIt()
        {
            using (HostRun host = new HostRun())
            {
                // 600 stored gems are enough for the active buy button to show and the inactive
                // one to stay hidden.
                host.Prefs("Gems4=600");
                // frames 20 lets the pop-up finish building its preview before ballParent is
                // shown.
                string output = host.Play("click Ball02;show popUp;show textChallenge;show btnCurrencyActive/Text;show btnCurrencyInActive;frames 20;show ballParent;"
                    + "click btnCurrencyActive;show popUp;show Ball02/icon_lock;show textTotalGems;show progressBar;click Ball02;show Ball02/icon_selected;show Ball01/icon_selected;click btnBack;show Player", "CharSelectorShop");
                Assert.StartsWith("popUp: active", HostRun.Next(output, "click Ball02", "popUp"));
                // The escaped \n is the literal line break inside the challenge text.
                Assert.Contains("text \"Score \\nat least 100 Points\"", HostRun.Next(output, "click Ball02", "textChallenge"));
                Assert.Contains("text \"2000\"", HostRun.Shown(output, "btnCurrencyActive/Text"));
                Assert.StartsWith("btnCurrencyInActive: inactive", HostRun.Shown(output, "btnCurrencyInActive"));
                Assert.Contains("ballParent: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 1", output);
                Assert.StartsWith("popUp: inactive", HostRun.Next(output, "click btnCurrencyActive", "popUp"));
                Assert.StartsWith("Ball02/icon_lock: inactive", HostRun.Shown(output, "Ball02/icon_lock"));
                Assert.Contains("text \"100\"", HostRun.Shown(output, "textTotalGems"));
                // The buy raises the owned count from 1/48 to 2/48, and clicking the bought ball
                // moves the selection away from Ball01.
                Assert.Contains("text \"2/48\"", HostRun.Shown(output, "progressBar"));
                Assert.StartsWith("Ball02/icon_selected: active", HostRun.Shown(output, "Ball02/icon_selected"));
                Assert.StartsWith("Ball01/icon_selected: inactive", HostRun.Shown(output, "Ball01/icon_selected"));
                // Leaving the shop and showing Player checks that the next run draws the bought
                // ball's texture, Char2.
                Assert.Contains("texture Char2", HostRun.Shown(output, "Player"));
            }
        }

        [Fact]
        public void ALockedTubeIsBoughtAtItsPriceSelectedAndUsedByTheNextRun()
        {
            using (HostRun host = new HostRun())
            {
                // 2500 gems cover Tube02 at 2000 but not Tube10 at 3000.
                host.Prefs("Gems4=2500");
                string output = host.Play("click btnTube;click Tube10;show btnCurrencyInActive/Text;show btnCurrencyActive;click btnOkSmall;click Tube02;show btnCurrencyActive/Text;click btnCurrencyActive;"
                    + "show Tube02/icon_lock;show textTotalGems;click Tube02;show Tube02/icon_selected;show Tube00/icon_selected;click btnBack;show Tube0/TubeMesh;prefs", "CharSelectorShop");
                // The unaffordable tube shows its price on the inactive button and hides the
                // active one; btnOkSmall then closes that pop-up.
                Assert.Contains("text \"3000\"", HostRun.Shown(output, "btnCurrencyInActive/Text"));
                Assert.StartsWith("btnCurrencyActive: inactive", HostRun.Shown(output, "btnCurrencyActive"));
                Assert.Contains("text \"2000\"", HostRun.Shown(output, "btnCurrencyActive/Text"));
                Assert.StartsWith("Tube02/icon_lock: inactive", HostRun.Shown(output, "Tube02/icon_lock"));
                // 2500 − 2000 leaves 500 gems after buying Tube02.
                Assert.Contains("text \"500\"", HostRun.Shown(output, "textTotalGems"));
                Assert.StartsWith("Tube02/icon_selected: active", HostRun.Shown(output, "Tube02/icon_selected"));
                Assert.StartsWith("Tube00/icon_selected: inactive", HostRun.Shown(output, "Tube00/icon_selected"));
                // Tube index 2 maps to the texture named Tube3, and the prefs dump shows the
                // choice stored as SelectedTube = 2.
                Assert.Contains("texture TubeTextures/Tube3", HostRun.Shown(output, "Tube0/TubeMesh"));
                Assert.Contains("SelectedTube = 2", output);
            }
        }

        [Fact]
        public void TheRandomUnlockSellsALockedBallOfTheFirstTwentyAndShowsIt()
        {
            using (HostRun host = new HostRun())
            {
                // 2100 gems cover a random unlock that costs 2000, leaving 100.
                host.Prefs("Gems4=2100");
                // seed 3 fixes the random draw so the run repeats the same result.
                string output = host.Play("seed 3;scene CharSelectorShop;click watchADRandomUnlockBtn;show popUp;show unlockTitle;show iconUnlock;show btnOkBig;show textTotalGems;prefs", "CharSelectorShop");
                Assert.StartsWith("popUp: active", HostRun.Shown(output, "popUp"));
                Assert.StartsWith("unlockTitle: active", HostRun.Shown(output, "unlockTitle"));
                Assert.StartsWith("iconUnlock: active", HostRun.Shown(output, "iconUnlock"));
                Assert.StartsWith("btnOkBig: active", HostRun.Shown(output, "btnOkBig"));
                Assert.Contains("text \"100\"", HostRun.Shown(output, "textTotalGems"));
                // The drawn ball must come from 2 to 20, and exactly two CubeTo entries read 0:
                // the drawn ball and one other.
                Assert.Matches("CubeTo([2-9]|1[0-9]|20) = 0", HostRun.After(output, "prefs"));
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(HostRun.After(output, "prefs"), "CubeTo\\d+ = 0").Count);
                // With balls 2 and 3 left, buying 2 leaves 3 as the only draw (seed 1 would draw 2).
                host.Prefs("Gems4=2600;" + string.Join(";", Enumerable.Range(4, 17).Select(i => "CubeTo" + i + "=0")));
                string bought = host.Play("seed 1;scene CharSelectorShop;click Ball02;click btnCurrencyActive;click watchADRandomUnlockBtn;prefs", "CharSelectorShop");
                Assert.Contains("CubeTo3 = 0", bought);
                // The final 100 gems checks the Ball02 charge and the random-unlock charge
                // together.
                Assert.Contains("Gems4 = 100", bought);
            }
        }

        [Fact]
        public void VideosUnlockTheVideoBallsAfterTheirCountAndPayFourHundredGems()
        {
            using (HostRun host = new HostRun())
            {
                // Only 10 gems are stored, so the later 410 can come only from the 400-gem video
                // reward.
                host.Prefs("Gems4=10");
                string output = host.Play("click Ball18;show btnWatchVideo/Text;click btnWatchVideo;show Ball18/number/Text;show Ball18/icon_lock;click Ball18;show btnWatchVideo/Text;click btnWatchVideo;"
                    + "show Ball18/icon_lock;click watchADCurrencyBtn;show textTotalGems;show rewardCurrencyFlashbox", "CharSelectorShop");
                // The button counts down the videos still needed: 2 before the first video and 1
                // after it, while the ball's own label counts the videos already watched.
                Assert.Contains("text \"2\"", HostRun.Next(output, "click Ball18", "btnWatchVideo/Text"));
                Assert.Contains("text \"视频 1\"", HostRun.Shown(output, "Ball18/number/Text"));
                // One watched video is not enough, so the lock stays on until the second.
                Assert.StartsWith("Ball18/icon_lock: active", HostRun.Next(output, "show Ball18/number/Text", "Ball18/icon_lock"));
                Assert.Contains("text \"1\"", HostRun.Shown(output, "btnWatchVideo/Text"));
                Assert.StartsWith("Ball18/icon_lock: inactive", HostRun.Shown(output, "Ball18/icon_lock"));
                // 10 + 400 = 410 after the currency video, and the flash box shows the reward.
                Assert.Contains("text \"410\"", HostRun.Shown(output, "textTotalGems"));
                Assert.StartsWith("rewardCurrencyFlashbox: active", HostRun.Shown(output, "rewardCurrencyFlashbox"));
            }
        }

        [Fact]
        public void DraggingTheBallListSnapsItToAPageAndFadesTheButtons()
        {
            using (HostRun host = new HostRun())
            {
                // A swipe of −150 pulls the list halfway, and 30 frames let it settle; a swipe of
                // +150 with 40 frames brings it back.
                string output = host.Play("swipe -150;show buttonGroup;frames 30;show scrollBalls;show buttonGroup;swipe 150;frames 40;show scrollBalls;show buttonGroup", "CharSelectorShop");
                // While dragging, the button group fades to 0.25 alpha and stops taking clicks.
                Assert.Contains("alpha 0.25 not interactable", HostRun.Next(output, "swipe -150", "buttonGroup"));
                // The swipe snaps to the next page at 0.50 rather than stopping where the finger
                // left it.
                Assert.Contains("scrolled 0.50", HostRun.Next(output, "frames 30", "scrollBalls"));
                Assert.Contains("scrolled 0.00", HostRun.Shown(output, "scrollBalls"));
                // After snapping back to 0.00 the buttons return to full alpha.
                Assert.EndsWith("alpha 1.00", HostRun.Shown(output, "buttonGroup").TrimEnd());
            }
        }

        [Fact]
        public void BallsUnlockedByChallengesShowTheirNewTipUntilClicked()
        {
            using (HostRun host = new HostRun())
            {
                // A stored HighScore of 10 sets the starting score before the challenge that
                // unlocks Ball33 is played through.
                host.Prefs("HighScore=10");
                // Tapping to start, btnTester and btnReplay complete a run before the shop opens,
                // so Ball33 is already unlocked when it is first shown.
                string output = host.Play("click btnTapToStart;click btnTester;click btnReplay;click btnShop;show Ball33/newtips;show Ball33/icon_lock;click Ball33;show Ball33/newtips;click btnBack");
                Assert.StartsWith("Ball33/newtips: active", HostRun.Next(output, "click btnShop", "Ball33/newtips"));
                Assert.StartsWith("Ball33/icon_lock: inactive", HostRun.Shown(output, "Ball33/icon_lock"));
                // Clicking Ball33 once clears its new tip.
                Assert.StartsWith("Ball33/newtips: inactive", HostRun.Shown(output, "Ball33/newtips"));
                // Opening the shop from the game means btnBack returns to the BasicGame scene.
                Assert.Contains("scene BasicGame", HostRun.After(output, "click btnBack"));
            }
        }
    }
}
