/*
 * Drives the mission flow end to end through HostRun: each test seeds preferences with Prefs, runs
 * a semicolon-separated command script with Play (clicks, frame steps, shows, prefs dumps, scene
 * loads, random seeds) and checks the text it prints. Assertions cut pieces out of that output
 * with Shown, Next and After, so they rely on the order of commands in each script. Mission
 * progress lives in preferences keyed by difficulty and a zero-based index, such as
 * MissionEasyComplete0 for the button Easy1, and gems live in Gems4. Together the tests cover the
 * grid screen, starting a mission, the one-time second chance, completion with its payout, and
 * going back.
 */
using Xunit;

namespace Tests
{
    /// <summary>The mission screen and mission runs, from the host.</summary>
    public class MissionTests
    {
        [Fact]
        public void TheMissionScreenMarksCompletedMissionsCountsThemAndSwitchesGrids()
        {
            using (HostRun host = new HostRun())
            {
                // Two completed missions and 70 gems: EasyComplete2 should mark Easy3 and
                // HardComplete0 should mark Hard1, because the pref index counts from zero while
                // button names count from one.
                host.Prefs("MissionEasyComplete2=1;MissionHardComplete0=1;Gems4=70");
                // The script checks Easy3's two overlays and its label, then an unmarked neighbour
                // (Easy4), then switches to the hard grid with btnHard before inspecting both
                // scroll views and the easy toggle.
                string output = host.Play("show Easy3/complete;show Easy3/incomplete;show Easy3/complete/Text;show Easy4/complete;click btnHard;show hardScroll;show easyScroll;show Hard1/complete;show btnEasy", "MissionGame");
                // 2/45 counts both completions, one easy and one hard, together against a total of
                // 45.
                Assert.Contains("text \"2/45\"", HostRun.Shown(output, "progressBar"));
                Assert.Contains("text \"70\"", HostRun.Shown(output, "textTotalGems"));
                Assert.StartsWith("Easy3/complete: active", HostRun.Shown(output, "Easy3/complete"));
                Assert.StartsWith("Easy3/incomplete: inactive", HostRun.Shown(output, "Easy3/incomplete"));
                // The completed overlay carries the mission's one-based number, 3 for pref index
                // 2.
                Assert.Contains("text \"3\"", HostRun.Shown(output, "Easy3/complete/Text"));
                Assert.StartsWith("Easy4/complete: inactive", HostRun.Shown(output, "Easy4/complete"));
                // After btnHard the hard scroll is shown, the easy one hidden and the easy toggle
                // turned off.
                Assert.StartsWith("hardScroll: active", HostRun.Shown(output, "hardScroll"));
                Assert.StartsWith("easyScroll: inactive", HostRun.Shown(output, "easyScroll"));
                Assert.StartsWith("Hard1/complete: active", HostRun.Shown(output, "Hard1/complete"));
                Assert.Contains("toggle off", HostRun.Shown(output, "btnEasy"));
            }
        }

        [Fact]
        public void AMissionButtonStartsThatMissionWithItsObstaclesSpeedAndSpacing()
        {
            using (HostRun host = new HostRun())
            {
                // Medium1 lays its obstacles into numbered build boxes, fans in 0, 1 and 3 and
                // nets in 2 and 5; after the tap the script steps 9 frames to read the ball, 80
                // more to read a blade's scale and 40 more to see the first box moved on.
                string output = host.Play("click btnMedium;click Medium1;show ObstacleBuildBox0/CircularFans(Clone);show ObstacleBuildBox1/CircularFans(Clone);show ObstacleBuildBox2/Net(Clone);"
                    + "show ObstacleBuildBox3/CircularFans(Clone);show ObstacleBuildBox5/Net(Clone);show ObstacleBuildBox0/CircularFans(Clone)/CircularFansController;"
                    + "show ObstacleBuildBox0/CircularFans(Clone)/CircularFansController/Arm;click btnTapToStart;frames 9;show PlayerHolder;frames 80;show ObstacleBuildBox0/CircularFans(Clone)/CircularFansController/#4/Blade;frames 40;show ObstacleBuildBox0", "MissionGame");
                Assert.Contains("text \"MEDIUM\\n1\"", HostRun.Shown(output, "textMissionHeading"));
                // Slots sit 700 apart from 120: 120, 820, 1520, so slot 5 lands at 120 + 5 × 700 =
                // 3620.
                Assert.StartsWith("ObstacleBuildBox0/CircularFans(Clone): active, position (0.00, 0.00, 120.00)", HostRun.Shown(output, "ObstacleBuildBox0/CircularFans(Clone)"));
                Assert.StartsWith("ObstacleBuildBox1/CircularFans(Clone): active, position (0.00, 0.00, 820.00)", HostRun.Shown(output, "ObstacleBuildBox1/CircularFans(Clone)"));
                Assert.StartsWith("ObstacleBuildBox2/Net(Clone): active, position (0.00, 0.00, 1520.00)", HostRun.Shown(output, "ObstacleBuildBox2/Net(Clone)"));
                Assert.StartsWith("ObstacleBuildBox3/CircularFans(Clone): active", HostRun.Shown(output, "ObstacleBuildBox3/CircularFans(Clone)"));
                Assert.StartsWith("ObstacleBuildBox5/Net(Clone): active", HostRun.Shown(output, "ObstacleBuildBox5/Net(Clone)"));
                // Five blades, of which the category (one skipped) hides the first.
                Assert.Contains("children 5", HostRun.Shown(output, "ObstacleBuildBox0/CircularFans(Clone)/CircularFansController"));
                // The fan's Arm child is turned off for this mission.
                Assert.StartsWith("ObstacleBuildBox0/CircularFans(Clone)/CircularFansController/Arm: inactive", HostRun.Shown(output, "ObstacleBuildBox0/CircularFans(Clone)/CircularFansController/Arm"));
                // The medium ball speed, 14 a frame.
                Assert.StartsWith("PlayerHolder: active, position (0.00, 0.00, -960.00)", HostRun.Shown(output, "PlayerHolder"));
                // Blade #4 belongs to the fifth of the five children counted above; its scale is
                // read 89 frames after the tap.
                Assert.Contains("scale 176.00", HostRun.Shown(output, "ObstacleBuildBox0/CircularFans(Clone)/CircularFansController/#4/Blade"));
                // Passed, the first slot goes one distance past the last (at 3620).
                Assert.StartsWith("ObstacleBuildBox0: active, position (0.00, 0.00, 4320.00)", HostRun.Shown(output, "ObstacleBuildBox0"));
            }
        }

        // Easy 1 is a fan and a net, twice, then the finish. Seed 2 loses the ball at the first fan
        // and again after the second chance; seed 20 loses it at the third obstacle once.
        [Fact]
        public void DyingOffersTheSecondChanceOnceThenTheMissionScreenReturns()
        {
            using (HostRun host = new HostRun())
            {
                // The script waits 150 frames for the first death, 70 more for the prompt to
                // settle, takes the chance, starts again and waits 150 frames for the second
                // death, then 60 for the return to the mission screen.
                string output = host.Play("seed 2;scene MissionGame;click Easy1;click btnTapToStart;frames 150;show textOneMoreLife;frames 70;show textOneMoreLife;show btnOneMoreLifeBackground;click btnOneMoreLife;"
                    + "show ObstacleBuildBox0/#0;click btnTapToStart;frames 150;show btnOneMoreLifeBackground;frames 60;prefs", "MissionGame");
                // Checked from the frames 70 step on, the second-chance text has gone blank while
                // its button background stays up.
                Assert.Contains("text \"\"", HostRun.Next(output, "frames 70", "textOneMoreLife"));
                Assert.StartsWith("btnOneMoreLifeBackground: active", HostRun.Next(output, "frames 70", "btnOneMoreLifeBackground"));
                string retry = HostRun.After(output, "click btnOneMoreLife");
                Assert.Contains("scene BasicGame", retry);
                Assert.Contains("text \"EASY\\n1\"", retry);
                // Having died at the first fan, the retry starts over at it, so slot 0 holds that
                // fan at the first slot position, 120.
                Assert.Contains("ObstacleBuildBox0/#0 = CircularFans(Clone): active, position (0.00, 0.00, 120.00)", retry);
                // The background shown after the second death stays hidden: the second chance is
                // offered only once.
                Assert.StartsWith("btnOneMoreLifeBackground: inactive", HostRun.Shown(output, "btnOneMoreLifeBackground"));
                Assert.Contains("scene MissionGame", HostRun.After(retry, "frames 60"));
                // A failed mission writes no completion pref anywhere in the output.
                Assert.DoesNotContain("MissionEasyComplete", output);
            }
        }

        [Fact]
        public void TheSecondChanceRestartsAtTheFirstObstacleNotCrossedAndTheMissionCanStillBeCompleted()
        {
            using (HostRun host = new HostRun())
            {
                // After the retry the script reads the first three boxes, then taps again and
                // gives the run 300 frames to reach the finish.
                string output = host.Play("seed 20;scene MissionGame;click Easy1;click btnTapToStart;frames 250;click btnOneMoreLife;show ObstacleBuildBox0/#0;show ObstacleBuildBox1/#0;show ObstacleBuildBox2/#0;"
                    + "click btnTapToStart;frames 300;prefs", "MissionGame");
                string retry = HostRun.After(output, "click btnOneMoreLife");
                Assert.Contains("ObstacleBuildBox0/#0 = CircularFans(Clone)", retry);
                Assert.Contains("ObstacleBuildBox1/#0 = Net(Clone)", retry);
                // Easy 1's remaining order, fan, net, finish, moves down into slots 0 to 2, so the
                // crossed fan and net are not repeated.
                Assert.Contains("ObstacleBuildBox2/#0 = Finished(Clone)", retry);
                Assert.Contains("text \"EASY MISSION 1 COMPLETED\"", retry);
                // Completing on the retry still records Easy1 as done, under index 0.
                Assert.Contains("MissionEasyComplete0 = 1", retry);
            }
        }

        [Fact]
        public void CrossingEveryObstacleCompletesTheMissionAndItsGemsArePaidOnce()
        {
            using (HostRun host = new HostRun())
            {
                // Starting from 5 gems makes the 50-gem payout read as 55.
                host.Prefs("Gems4=5");
                // The final scene load is what the later pop-up and gem checks read from.
                string output = host.Play("seed 5;scene MissionGame;click Easy1;click btnTapToStart;frames 400;show Easy1/complete;show textGemsMissionCompleted;prefs;scene MissionGame", "MissionGame");
                string done = HostRun.After(output, "frames 400");
                // Within the 400 frames the completed run returns to the mission screen by itself.
                Assert.Contains("scene MissionGame", done);
                Assert.Contains("popUpMissionComplete: active", done);
                Assert.Contains("text \"EASY MISSION 1 COMPLETED\"", done);
                Assert.Contains("text \"50\"", HostRun.Next(output, "frames 400", "textGemsMissionCompleted"));
                Assert.StartsWith("Easy1/complete: active", HostRun.Shown(output, "Easy1/complete"));
                // One of 45 done after this first completion.
                Assert.Contains("text \"1/45\"", HostRun.Next(output, "frames 400", "progressBar"));
                Assert.Contains("Gems4 = 55", done);
                Assert.Contains("MissionEasyComplete0 = 1", done);
                // Back on the mission screen later, the pop-up and its gems do not come again.
                Assert.StartsWith("popUpMissionComplete: inactive", HostRun.Shown(output, "popUpMissionComplete"));
                Assert.Contains("text \"55\"", HostRun.Shown(output, "textTotalGems"));
            }
        }

        [Fact]
        public void BackFromTheMissionScreenIsTheEndlessRun()
        {
            using (HostRun host = new HostRun())
            {
                // A mission is picked first, then the mission screen is reloaded and left with
                // btnBack; the heading in BasicGame is empty and disabled, so the earlier pick
                // does not carry into the endless run.
                string output = host.Play("click Easy2;scene MissionGame;click btnBack", "MissionGame");
                string back = HostRun.After(output, "click btnBack");
                Assert.Contains("scene BasicGame", back);
                Assert.Contains("textMissionHeading: active, position (0.00, 0.00, 0.00), rotation z 0.0, scale 1.00, children 0, text \"\" (disabled)", back);
            }
        }
    }
}
