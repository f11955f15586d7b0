/*
 * Checks the other scenes through HostRun scripts, reading the printed object states, audio lines
 * and preference dumps. The unlocker tests pull the drawn index out of the randomCharIndex line of
 * the prefs dump and expect that index's CubeTo key to read 0 once it is unlocked. The tapper test
 * counts frames against its timer, and the loading test starts once at the default scene, then at
 * ABTest and at FortuneWheel.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The character unlocker, the tapper, loading, the A/B test and the fortune wheel, from the host.</summary>
    public class SceneTests
    {
        [Fact]
        public void TheUnlockerDrawsACharacterSellsItOpensTheBoxAndPlaysWithIt()
        {
            using (HostRun host = new HostRun())
            {
                // 600 gems leave 100 after the box, so opening it costs 500.
                host.Prefs("Gems4=600");
                // The draw and purchase happen on the two clicks; frames 30 and frames 32 then
                // step through the box opening, before and after the explosion starts, and
                // clicking the splash brings the character up.
                string output = host.Play("click btnRandomChar;click BtnOpenBox;show textTotalGems;frames 30;show box;show particleExplosion;frames 32;"
                    + "show particleExplosion;show splash;show character;click splash;show character;show BtnPlay;click BtnPlay;prefs");
                // Group 1 holds the digits after "randomCharIndex = " in the prefs dump.
                string drawn = Regex.Match(output, "randomCharIndex = (\\d+)").Groups[1].Value;
                Assert.Contains("scene RandomCharUnlocker", output);
                // Before the box opens, the character is present but hidden, one unit up.
                Assert.Contains("character: inactive, position (0.00, 1.00, 0.00), rotation z 0.0, scale 1.00, children 1", output);
                Assert.Contains("text \"100\"", HostRun.Shown(output, "textTotalGems"));
                Assert.DoesNotContain("box: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00", output);
                // Thirty frames in, the explosion has not started; after the second frame step it
                // has.
                Assert.Contains("particleExplosion: inactive", output);
                Assert.Contains("Audio SoundManager: soundLevelUnlocked", output);
                Assert.StartsWith("particleExplosion: active", HostRun.Shown(output, "particleExplosion"));
                Assert.StartsWith("splash: active", HostRun.Shown(output, "splash"));
                Assert.StartsWith("character: active", HostRun.Shown(output, "character"));
                Assert.Contains("scene BasicGame", HostRun.After(output, "click BtnPlay"));
                string prefs = HostRun.After(output, "prefs");
                // A 0 under the drawn index marks that character as unlocked, and it also becomes
                // the selected player.
                Assert.Contains("CubeTo" + drawn + " = 0", prefs);
                Assert.Contains("PlayerSelected = " + drawn, prefs);
                Assert.Contains("Gems4 = 100", prefs);
            }
        }

        [Fact]
        public void TheWheelsGiftUnlocksForFreeOnce()
        {
            using (HostRun host = new HostRun())
            {
                // With PlaneWheelGift=1, BtnUnlock unlocks a character on only 50 gems, below the
                // 500 the box costs above.
                host.Prefs("Gems4=50;PlaneWheelGift=1");
                string gift = host.Play("click BtnUnlock;prefs", "RandomCharUnlocker");
                string drawn = Regex.Match(gift, "randomCharIndex = (\\d+)").Groups[1].Value;
                Assert.StartsWith("BtnOpenBox: inactive", HostRun.Shown(gift, "BtnOpenBox"));
                Assert.Contains("CubeTo" + drawn + " = 0", gift);
                // The gift takes no gems.
                Assert.Contains("Gems4 = 50", gift);
                // A second visit with an empty script shows the normal open-box button again and
                // hides BtnUnlock, so the gift is used up.
                string next = host.Play("", "RandomCharUnlocker");
                Assert.StartsWith("BtnOpenBox: active", HostRun.Shown(next, "BtnOpenBox"));
                Assert.StartsWith("BtnUnlock: inactive", HostRun.Shown(next, "BtnUnlock"));
            }
        }

        [Fact]
        public void TheTapperCountsTenSecondsFromTheFirstTapAndPaysTheCoinsAtZero()
        {
            using (HostRun host = new HostRun())
            {
                host.Prefs("Gems4=10");
                // After 120 idle frames the timer still reads 10, so it waits for the first tap;
                // 30 + 510 = 540 frames after the taps it reads 1 and at 600 it reads 0, which
                // fits ten counts of 60 frames each.
                string output = host.Play("frames 120;show textCurrencyTimer;click bigCoin;click bigCoin;click bigCoin;show textCurrency;show Coin(Clone);frames 30;show Coin(Clone);"
                    + "frames 510;show textCurrencyTimer;show imagePopUp;prefs;frames 60;show textCurrencyTimer;show imagePopUp;show totalTextCurrency;click bigCoin;show textCurrency;"
                    + "show btnPlay;click imagePopUp;click btnPlay;prefs", "Tapper");
                Assert.Contains("text \"10\"", HostRun.Next(output, "frames 120", "textCurrencyTimer"));
                Assert.Contains("Audio SoundManager: soundTapperCurrency", output);
                Assert.Contains("text \"3\"", HostRun.Next(output, "click bigCoin", "textCurrency"));
                // A thrown coin rises, then falls.
                Assert.Matches("Coin\\(Clone\\): active, position \\(-?[0-9.]+, 0\\.[0-9]+, 10\\.00\\)", HostRun.Next(output, "click bigCoin", "Coin(Clone)"));
                // Thirty frames later the same coin is at a height of 1 or more.
                Assert.Matches("Coin\\(Clone\\): active, position \\(-?[0-9.]+, [1-9][0-9.]*, 10\\.00\\)", HostRun.Next(output, "frames 30", "Coin(Clone)"));
                Assert.Contains("text \"1\"", HostRun.Next(output, "frames 510", "textCurrencyTimer"));
                Assert.StartsWith("imagePopUp: inactive", HostRun.Next(output, "frames 510", "imagePopUp"));
                // Before the timer reaches zero no coins are paid: gems stay at 10.
                Assert.Contains("Gems4 = 10", HostRun.After(output, "prefs"));
                Assert.Contains("text \"0\"", HostRun.Next(output, "frames 60", "textCurrencyTimer"));
                Assert.StartsWith("imagePopUp: active", HostRun.Shown(output, "imagePopUp"));
                Assert.Contains("text \"3\"", HostRun.Shown(output, "totalTextCurrency"));
                // A tap after the timer ends adds nothing, so the count stays at 3.
                Assert.Contains("text \"3\"", HostRun.Shown(output, "textCurrency"));
                Assert.StartsWith("btnPlay: inactive", HostRun.Shown(output, "btnPlay"));
                Assert.Contains("scene BasicGame", HostRun.After(output, "click btnPlay"));
                // The three tapped coins are paid on leaving: 10 + 3 = 13.
                Assert.Contains("Gems4 = 13", HostRun.After(output, "click btnPlay"));
            }
        }

        [Fact]
        public void LoadingHandsOverToItsSceneAndTheLoadersLoadTheGame()
        {
            using (HostRun host = new HostRun())
            {
                string start = host.Play("");
                // A plain start logs both ad managers starting up.
                Assert.Contains("Google Banner Ad failed load + No fill", start);
                Assert.Contains("Unity Ads initialized for game YOUR_UNITY_ADS_GAME_ID", start);
                string abTest = host.Play("click btnTest2;prefs", "ABTest");
                Assert.Contains("scene ABTest", abTest);
                Assert.Contains("scene BasicGame", HostRun.After(abTest, "click btnTest2"));
                // The chosen test group, 2 for btnTest2, is stored under AB_TEST_5.
                Assert.Contains("AB_TEST_5 = 2", HostRun.After(abTest, "prefs"));
                string wheel = host.Play("click btnBack", "FortuneWheel");
                Assert.Contains("scene FortuneWheel", wheel);
                Assert.Contains("scene BasicGame", HostRun.After(wheel, "click btnBack"));
            }
        }
    }
}
