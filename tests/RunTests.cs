/*
 * Plays BasicGame from the host as a player would, mostly on the seed 4 layout, and reads
 * positions, texts and preferences from the log. It checks how the obstacle ahead grows and turns,
 * and how steering picks which obstacle ends the run. It also covers the five-second second chance
 * and how it clears slots, the game-over scores and level-up, the finish panel and replay, and the
 * test panel's shortcuts. Each Play reloads the scene, while one host keeps its stored preferences
 * between them.
 */
using Xunit;

namespace Tests
{
    /// <summary>The endless run, played from the host as a player would.</summary>
    public class RunTests
    {
        /// <summary>
        /// The ring of the first obstacle box, whose spikes the ball must pass between.
        /// </summary>
        const string Ring = "ObstacleBuildBox0/CircularLongCubesWithCoin(Clone)/Ring";
        // Seed 4 lays a spike ring at the first slot; left alone the ball rolls into it, and a swipe
        // of 80 pixels, 40 degrees round the tube, takes it through the gap.
        const string Seeded = "seed 4;scene BasicGame;click btnTapToStart;frames 20;";

        [Fact]
        public void TheObstacleAheadGrowsAndTurnsAndPassedPartsMoveToTheFarEnd()
        {
            using (HostRun host = new HostRun())
            {
                // Reports the ring and its first spike before the swipe and again 30 frames after
                // it. It then reports the first box and first tube 100 frames later, once both
                // have been passed.
                string output = host.Play(Seeded + "show " + Ring + ";show " + Ring + "/Spike0;swipe 80;frames 30;show "
                    + Ring + ";show " + Ring + "/Spike0;show " + Ring + "/Spike0/Mesh;frames 100;show ObstacleBuildBox0;show Tube0");
                // The text logged after the swipe, so it holds the mid-approach reports rather
                // than the starting ones.
                string before = HostRun.After(output, "swipe");
                Assert.Contains(Ring + ": active, position (0.00, 0.00, 0.00), rotation z 0.0", output);
                // The spike sits 150 below the tube centre with scale 0 before it grows.
                Assert.Contains(Ring + "/Spike0: active, position (0.00, -150.00, 0.00), rotation z 0.0, scale 0.00", output);
                Assert.Contains(Ring + ": active, position (0.00, 0.00, 0.00), rotation z 283.0", before);
                // Turning (0, -150) by 283 degrees gives (150·sin 283°, -150·cos 283°) = (-146.16,
                // -33.74). The spike has grown to 0.81 by then.
                Assert.Contains(Ring + "/Spike0: active, position (-146.16, -33.74, 0.00), rotation z 283.0, scale 0.81", before);
                Assert.Contains(" emission RGBA(", HostRun.Shown(output, Ring + "/Spike0/Mesh"));
                // Once passed, box 0 moves six slots of 550 forward to z 3300, and the first tube
                // piece moves to 3600.
                Assert.StartsWith("ObstacleBuildBox0: active, position (0.00, 0.00, 3300.00)", HostRun.Shown(output, "ObstacleBuildBox0"));
                Assert.StartsWith("Tube0: active, position (0.00, 0.00, 3600.00)", HostRun.Shown(output, "Tube0"));
            }
        }

        [Fact]
        public void SteeringDecidesWhichObstacleEndsTheRun()
        {
            using (HostRun host = new HostRun())
            {
                // A swipe on the menu, before the run starts, turns nothing.
                string alone = host.Play("seed 4;scene BasicGame;swipe 80;click btnTapToStart;frames 20;frames 300;show PlayerHolder;show PlayerRotator;show textScore");
                string steered = host.Play(Seeded + "swipe 80;frames 300;show PlayerHolder;show PlayerRotator;show textScore");
                Assert.Contains("Audio SoundManager: soundPlayerDeath", alone);
                // The unsteered ball stops at z -35 on the first ring with no turn, and the score
                // text stays empty.
                Assert.StartsWith("PlayerHolder: active, position (0.00, 0.00, -35.00)", HostRun.Shown(alone, "PlayerHolder"));
                Assert.Contains("rotation z 0.0", HostRun.Shown(alone, "PlayerRotator"));
                Assert.Contains("text \"\"", HostRun.Shown(alone, "textScore"));
                // Steered 40 degrees, the ball passes the first ring, scores 1 and stops further
                // on at z 505.
                Assert.StartsWith("PlayerRotator: active, position (0.00, 0.00, 505.00), rotation z 40.0", HostRun.Shown(steered, "PlayerRotator"));
                Assert.Contains("text \"1\"", HostRun.Shown(steered, "textScore"));
            }
        }

        [Fact]
        public void HittingAnObstacleShakesTheCameraAndOffersASecondChanceForFiveSecondsThenTheRoundEnds()
        {
            using (HostRun host = new HostRun())
            {
                // After the hit the countdown is read twice, 60 frames apart. Three hundred frames
                // later it has run out, and 130 frames after that the dead panel is touched.
                string output = host.Play(Seeded + "frames 60;show textOneMoreLife;frames 60;show textOneMoreLife;show btnOneMoreLifeBackground;frames 300;show btnOneMoreLifeBackground;show Player;"
                    + "show deadPanel;show textGameOverScore;show textHighScore;frames 130;click deadPanel;show finishPanelBallParent");
                Assert.Contains("Audio SoundManager: soundPlayerDeath\nDOTweenAnimation CameraShake plays on Main Camera", output);
                // The countdown shows 5 and then 4 sixty frames later, with the one-more-life
                // panel still open.
                Assert.Matches("textOneMoreLife: active.* text \"5\"\n> frames 60\n> show textOneMoreLife\ntextOneMoreLife: active.* text \"4\"\n> show btnOneMoreLifeBackground\nbtnOneMoreLifeBackground: active", output);
                Assert.StartsWith("btnOneMoreLifeBackground: inactive", HostRun.Shown(output, "btnOneMoreLifeBackground"));
                Assert.StartsWith("Player: inactive", HostRun.Shown(output, "Player"));
                Assert.StartsWith("deadPanel: active", HostRun.Shown(output, "deadPanel"));
                // An unsteered run dies at the first ring, so the game over shows a score of 0 and
                // a high score of 0.
                Assert.Contains("text \"0\"", HostRun.Shown(output, "textGameOverScore"));
                Assert.Contains("text \"HIGH SCORE 0\"", HostRun.Shown(output, "textHighScore"));
                Assert.StartsWith("finishPanelBallParent: active", HostRun.Shown(output, "finishPanelBallParent"));
            }
        }

        // Seed 4 again: through the first ring, dead at the second, then the second chance.
        const string SecondChance = Seeded + "swipe 80;frames 100;";

        [Fact]
        public void TheSecondChanceClearsTheDeathSlotAndTheNextWithOrWithoutTheVideo()
        {
            using (HostRun host = new HostRun())
            {
                // The second chance works both with a ready video and with none.
                foreach (string video in new[] { "ready", "none" })
                {
                    string output = host.Play("video " + video + ";" + SecondChance + "show ObstacleBuildBox1;show ObstacleBuildBox2;show ObstacleBuildBox3;click btnOneMoreLife;"
                        + "show ObstacleBuildBox1;show ObstacleBuildBox2;show ObstacleBuildBox3;show Player;show btnTapToStart;click btnTapToStart;frames 20;show PlayerHolder;frames 60;show btnOneMoreLifeBackground;show deadPanel");
                    Assert.Equal(video == "ready", output.Contains("BaiduVideoAD: rewarded video shown and completed"));
                    string before = HostRun.After(output, "show ObstacleBuildBox1"), after = HostRun.After(output, "click btnOneMoreLife");
                    // Before the click, box 1 at z 550 holds its obstacle. After it, boxes 1 and 2
                    // are empty and box 3 keeps its obstacle.
                    Assert.Contains("ObstacleBuildBox1: active, position (0.00, 0.00, 550.00), rotation z 0.0, scale 1.00, children 1", before);
                    Assert.Contains("ObstacleBuildBox1: active, position (0.00, 0.00, 550.00), rotation z 0.0, scale 1.00, children 0", after);
                    Assert.Contains("ObstacleBuildBox2: active, position (0.00, 0.00, 1100.00), rotation z 0.0, scale 1.00, children 0", after);
                    Assert.Contains("ObstacleBuildBox3: active, position (0.00, 0.00, 1650.00), rotation z 0.0, scale 1.00, children 1", after);
                    Assert.Contains("Player: active", after);
                    Assert.Contains("btnTapToStart: active", after);
                    // Twenty frames after the restart the ball is at z 820, past the two cleared
                    // slots.
                    Assert.Contains("PlayerHolder: active, position (0.00, 0.00, 820.00)", after);
                    // The second death goes straight to the game over.
                    Assert.StartsWith("btnOneMoreLifeBackground: inactive", HostRun.Shown(output, "btnOneMoreLifeBackground"));
                    Assert.StartsWith("deadPanel: active", HostRun.Shown(output, "deadPanel"));
                }
            }
        }

        [Fact]
        public void TheGameOverShowsTheScoresSavesThemAndLevelsUpWhenTheBarOverflows()
        {
            using (HostRun host = new HostRun())
            {
                // A stored best of 10, a bar at 198 percent and 100 gems.
                host.Prefs("HighScore=10;ProgressBarPercentage=198;Gems4=100");
                string output = host.Play(SecondChance + "click btnOneMoreLife;click btnTapToStart;frames 80;show textGameOverScore;show textGameOverScore/imgNewHighScore;show textHighScore;show textTotalCurrency;"
                    + "show textLvl;show popUpUnlockChar;show textChallenge;show btnFortuneWheel;frames 100;show textLvl;show btnFortuneWheel;show btnReplay;prefs");
                string over = HostRun.After(output, "frames 80");
                Assert.Contains("Audio SoundManager: soundGameOver", over);
                // The score of 1 is below the best of 10, so no new-high-score image shows.
                Assert.Contains("textGameOverScore: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 1, text \"1\"", over);
                Assert.Contains("VoodooSauce: game finished with score 1", over);
                Assert.StartsWith("textGameOverScore/imgNewHighScore: inactive", HostRun.Shown(output, "textGameOverScore/imgNewHighScore"));
                Assert.Contains("text \"HIGH SCORE 10\"", over);
                // One ring makes 1/5 = 0 coins, so the total stays at 100.
                Assert.Contains("text \"100\"", HostRun.Shown(output, "textTotalCurrency"));
                // At the game over the level still reads Lv.1. After 100 frames the bar has
                // overflowed, giving Lv.2 and reopening the fortune wheel.
                Assert.Contains("textLvl: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 0, text \"Lv.1\"", over);
                // A high score of 10 is the challenge of ball 33: it unlocks and its pop-up shows.
                Assert.Contains("popUpUnlockChar: active", over);
                Assert.Contains("btnFortuneWheel: inactive", over);
                Assert.Contains("text \"Lv.2\"", HostRun.Shown(output, "textLvl"));
                Assert.StartsWith("btnFortuneWheel: active", HostRun.Shown(output, "btnFortuneWheel"));
                Assert.StartsWith("btnReplay: inactive", HostRun.Shown(output, "btnReplay"));
                string prefs = HostRun.After(output, "prefs");
                // The saved values match: level 1 stored, bar back to 0, one round played, gems
                // and best unchanged.
                foreach (string saved in new[] { "CubeTo33 = 0", "ProgressBarLevel3 = 1", "ProgressBarPercentage = 0", "RoundsPlayedVoodo = 1", "Gems4 = 100", "HighScore = 10" })
                    Assert.Contains(saved, prefs);
                // A best of 50 unlocks balls 33 and 34: the pop-up shows each in turn.
                host.Prefs("HighScore=50");
                // With a best of 50 two balls unlock, so after the first pop-up's OK the second
                // challenge text follows.
                string two = host.Play(SecondChance + "click btnOneMoreLife;click btnTapToStart;frames 80;show popUpUnlockChar/textChallenge;click btnOkUnlock;show popUpUnlockChar/textChallenge");
                Assert.Contains("text \"Spend 5000 gems\"", HostRun.Next(two, "frames 80", "popUpUnlockChar/textChallenge"));
                Assert.Contains("text \"Collect/earn \\n1000 gems in total\"", HostRun.Shown(two, "popUpUnlockChar/textChallenge"));
            }
        }

        [Fact]
        public void TouchingTheDeadPanelShowsTheFinishPanelAndReplayStartsANewRun()
        {
            using (HostRun host = new HostRun())
            {
                // The first dead-panel touch comes too early and is refused. The second, 130
                // frames later, opens the finish panel, and replay reloads the scene.
                string output = host.Play(SecondChance + "click btnOneMoreLife;click btnTapToStart;frames 80;click deadPanel;frames 130;click deadPanel;"
                    + "show finishPanelBallParent;show progressBar;show levelUpNow;click btnReplay;show PlayerHolder");
                Assert.Contains("deadPanel is not interactable", output);
                Assert.Contains("finishPanelBallParent: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 1", output);
                // The progress bar has barely started filling, at 0.01.
                Assert.Contains("slider 0.01", HostRun.Shown(output, "progressBar"));
                Assert.StartsWith("levelUpNow: inactive", HostRun.Shown(output, "levelUpNow"));
                string replay = HostRun.After(output, "click btnReplay");
                Assert.Contains("scene BasicGame\nmainPHighPoint: active", replay);
                // A new run starts the ball back at z -1100.
                Assert.Contains("PlayerHolder: active, position (0.00, 0.00, -1100.00)", replay);
            }
        }

        [Fact]
        public void TheTestPanelEndsARunWithItsOwnScores()
        {
            using (HostRun host = new HostRun())
            {
                // The best is reset to 7 before each shortcut that reads it.
                host.Prefs("HighScore=7");
                string diamonds = host.Play("click btnTapToStart;click btnDiamondCollect;show textTotalCurrency;prefs");
                // The diamond shortcut sets the total to 10000.
                Assert.Contains("text \"10000\"", HostRun.Shown(diamonds, "textTotalCurrency"));
                host.Prefs("HighScore=7");
                string high = host.Play("click btnTapToStart;click btnHighScore;show textGameOverScore;show textGameOverScore/imgNewHighScore;show textHighScore");
                // The high-score shortcut ends the run at one above the best: 8, with the new-high
                // image and text.
                Assert.Contains("text \"8\"", HostRun.Shown(high, "textGameOverScore"));
                Assert.StartsWith("textGameOverScore/imgNewHighScore: active", HostRun.Shown(high, "textGameOverScore/imgNewHighScore"));
                Assert.Contains("text \"HIGH SCORE 8\"", HostRun.Shown(high, "textHighScore"));
                host.Prefs("HighScore=7");
                string meter = host.Play("click btnTapToStart;click btnComleteMeter;show textGameOverScore");
                // The meter shortcut ends the run with a score of 100.
                Assert.Contains("text \"100\"", HostRun.Shown(meter, "textGameOverScore"));
                string tester = host.Play("click btnTapToStart;click btnTester;show deadPanel");
                Assert.StartsWith("deadPanel: active", HostRun.Shown(tester, "deadPanel"));
                host.Prefs("HighScore=7");
                // Delete-all removes every stored preference, including HighScore.
                string deleted = host.Play("click btnDeleteAll;prefs");
                Assert.DoesNotContain("HighScore", HostRun.After(deleted, "prefs"));
            }
        }
    }
}
