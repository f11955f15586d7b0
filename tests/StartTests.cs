/*
 * Checks the opening menu and the start of a run through HostRun: the saved HighScore shows on the
 * menu, and tapping to start plays the music, moves the player and hides the high score.
 */
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameStartsAtTheMenuWithTheSavedHighScore()
        {
            using (HostRun host = new HostRun())
            {
                host.Prefs("HighScore=42");
                string output = host.Play("");
                Assert.Contains("Unity Ads initialized", output);
                Assert.Contains("scene BasicGame", output);
                Assert.StartsWith("mainPHighPoint: active", HostRun.Shown(output, "mainPHighPoint"));
                Assert.EndsWith("text \"42\"", HostRun.Shown(output, "mainPHighPoint").TrimEnd());
                Assert.StartsWith("btnTapToStart: active", HostRun.Shown(output, "btnTapToStart"));
            }
        }

        [Fact]
        public void TappingToStartBeginsTheRun()
        {
            using (HostRun host = new HostRun())
            {
                string output = host.Play("show PlayerHolder;click btnTapToStart;frames 10;show PlayerHolder;show mainPHighPoint");
                // Before the tap the player waits at -1100; ten frames later it has moved 165, to
                // -935.
                Assert.Contains("PlayerHolder: active, position (0.00, 0.00, -1100.00)", output);
                Assert.Contains("Audio BGM: bgm", output);
                Assert.StartsWith("PlayerHolder: active, position (0.00, 0.00, -935.00)", HostRun.Shown(output, "PlayerHolder"));
                Assert.StartsWith("mainPHighPoint: inactive", HostRun.Shown(output, "mainPHighPoint"));
            }
        }
    }
}
