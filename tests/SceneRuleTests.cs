/*
 * Runs scene scripts directly inside a game started by InGame, calling their methods and reading
 * PlayerPrefs instead of going through a HostRun script. The class joins the xUnit collection
 * InGame, so its tests do not run in parallel with others in that collection, which matters
 * because the running game, UnityEngine.Random state and PlayerPrefs are all global.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules behind the other scenes, on their scripts in a running game.</summary>
    [Collection("InGame")]
    public class SceneRuleTests
    {
        static int Draw(RandomCharacterSelectorController unlocker)
        {
            // The selected model is named Char followed by a number; subtracting one gives the
            // index used in the CharPrefix keys, so Char3 gives 2.
            return int.Parse(unlocker.getSelectedModel().name.Substring("Char".Length)) - 1;
        }

        [Fact]
        public void TheUnlockerDrawsNineteenInTwentyFromTheFirstHalfWhileBothHalvesHaveLockedOnes()
        {
            InGame.Start("RandomCharUnlocker");
            RandomCharacterSelectorController unlocker = InGame.Find<RandomCharacterSelectorController>("RandomCharacterSelectorController");
            // Fixing the seed makes the 1000 draws, and so the count below, repeatable.
            Random.InitState(5);
            int[] draws = Enumerable.Range(0, 1000).Select(_ => Draw(unlocker)).ToArray();
            Assert.All(draws, d => Assert.InRange(d, 2, 47));
            // Nineteen in twenty of 1000 is 950; the range 930 to 970 allows for spread.
            Assert.InRange(draws.Count(d => d <= 24), 930, 970);

            // Only locked characters are drawn: with the first half open, every draw is from the second.
            for (int i = 2; i <= 24; i++) PlayerPrefs.SetInt(UserDefaultsHandler.CharPrefix + i, 0);
            // Index 30, in the second half, is opened as well, so it must then never be drawn.
            PlayerPrefs.SetInt(UserDefaultsHandler.CharPrefix + 30, 0);
            draws = Enumerable.Range(0, 200).Select(_ => Draw(unlocker)).ToArray();
            Assert.All(draws, d => Assert.InRange(d, 25, 47));
            Assert.DoesNotContain(30, draws);
        }

        [Fact]
        public void TheLoadingManagersKeepOneInstanceAcrossScenes()
        {
            InGame.Start();
            NetworkManager network = NetworkManager.Instance;
            // Each scene is loaded and given one frame to start before the managers are counted.
            foreach (string scene in new[] { "Tapper", "FortuneWheel", "BasicGame" }) { Engine.LoadSceneNow(scene); InGame.Frames(1); }
            foreach (string manager in new[] { "MixPanelController", "NetworkManager", "AdmobManager", "UnityAdsManager", "SoundManager", "PellalioGameState" })
                Assert.Single(Engine.AllObjects(), g => g.name == manager);
            Assert.Same(network, NetworkManager.Instance);
            // HasNetwork reports false in this test run.
            Assert.False(network.HasNetwork());
        }
    }
}
