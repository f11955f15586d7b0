// The scenes as the Unity editor holds them: every object, component, field, tag and child name
// the game's scripts look up. Each builder runs when SceneManager loads its scene.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Program.Main sets this from the first command-line argument, or BasicGame, before it
        /// loads Loading. The Loading builder copies it into LoadingScene.MainScene as it runs, so
        /// a change made after Loading is built doesn't reach that hand-over.
        /// </summary>
        public static string MainScene = "BasicGame";

        /// <summary>What the host prints on arriving in each scene.</summary>
        public static readonly Dictionary<string, string[]> Shown = new Dictionary<string, string[]>();

        /// <summary>
        /// Main calls this before its first Engine.LoadSceneNow, so every builder is registered
        /// under its name before any scene loads.
        /// </summary>
        public static void Register()
        {
            Engine.Scenes["Loading"] = Loading;
            Engine.Scenes["BasicGame"] = BasicGame;
            Engine.Scenes["FortuneWheel"] = FortuneWheel;
            Engine.Scenes["RandomCharUnlocker"] = RandomCharUnlocker;
            Engine.Scenes["Tapper"] = Tapper;
            Engine.Scenes["ABTest"] = ABTest;
            Engine.Scenes["CharSelectorShop"] = CharSelectorShop;
            Engine.Scenes["MissionGame"] = MissionGame;
            // Summary looks up the active scene here and passes each name to Show in order, and
            // Show picks an active object with that name before an inactive one. Loading and
            // ABTest have no entry, so arriving there prints just the scene line.
            Shown["MissionGame"] = new[] { "btnEasy", "progressBar", "textTotalGems", "popUpMissionComplete", "textMissionCompleted" };
            Shown["CharSelectorShop"] = new[] { "btnBalls", "btnTube", "progressBar", "textTotalGems", "scrollBalls", "scrollTube" };
            Shown["RandomCharUnlocker"] = new[] { "textTotalGems", "BtnOpenBox", "BtnUnlock" };
            Shown["Tapper"] = new[] { "textCurrency", "textCurrencyTimer" };
            Shown["FortuneWheel"] = new[] { "btnBack" };
            Shown["BasicGame"] = new[] { "mainPHighPoint", "btnTapToStart", "textMissionHeading" };
        }

        /// <summary>
        /// Apart from SoundManager, BGM and LoadingScene, each object here is a bare root object
        /// carrying one script with its default field values.
        /// </summary>
        static void Loading()
        {
            Go("PellalioGameState").AddComponent<PellalioGameState>();
            Go("ChallengeCompletedController").AddComponent<ChallengeCompletedController>();
            Go("CurrencyMultiController").AddComponent<CurrencyMultiController>();
            Go("LevelBoosterController").AddComponent<LevelBoosterController>();
            Go("DailyRewardController").AddComponent<DailyRewardController>();
            Go("AdDisplayer").AddComponent<AdDisplayer>();

            // The SoundManager object carries its own AudioSource, and its BGM child carries a
            // second one holding the bgm clip.
            GameObject sound = Go("SoundManager");
            sound.AddComponent<AudioSource>();
            Go("BGM", sound.transform).AddComponent<AudioSource>().clip = Clip("bgm");
            SoundManager manager = sound.AddComponent<SoundManager>();
            // Each name is passed to Set together with the clip that Clip builds for that same
            // name.
            foreach (string clip in new[] { "soundButton", "soundCurrency", "soundGameOver", "soundGameOverStrip", "soundGiftShake",
                "soundLevelUnlocked", "soundPlayerDeath", "soundRewarded", "soundTapperCurrency", "soundTick" })
                manager.Set(clip, Clip(clip));

            Go("NetworkManager").AddComponent<NetworkManager>();
            Go("MixPanelController").AddComponent<MixPanelController>();
            Go("AdmobManager").AddComponent<AdmobManager>();
            Go("UnityAdsManager").AddComponent<UnityAdsManager>();
            Go("LoadingScene").AddComponent<LoadingScene>().MainScene = MainScene;
        }

        // The wheel has no script of its own: its back button loads the game through LoadExample.
        static void FortuneWheel()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            // The lambda holds the LoadExample built on this line. Program.Click runs one frame
            // after the click and prints the new scene only if that frame raised Engine.LoadCount.
            LoadExample loader = Go("LoadExample").AddComponent<LoadExample>();
            Go("btnBack").Button(() => loader.LoadExampleLevel("BasicGame"));
        }

        static void RandomCharUnlocker()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            // The unlocker's fields are wired straight to the objects built here, and each button
            // gets one of its methods as the click listener.
            RandomCharacterSelectorController unlocker = Go("RandomCharacterSelectorController").AddComponent<RandomCharacterSelectorController>();
            unlocker.splash = Go("splash");
            unlocker.splash.AddComponent<EMOpenCloseMotion>();
            unlocker.splash.Button(unlocker.showCharacter);
            unlocker.box = Go("box");
            // The box's AnimationScript is given its scale range, 1 to 1.3, and speed 3, and its
            // other fields keep their defaults.
            AnimationScript boxScaling = unlocker.box.AddComponent<AnimationScript>();
            boxScaling.minScale = 1f;
            boxScaling.maxScale = 1.3f;
            boxScaling.scaleSpeed = 3f;
            unlocker.character = Go("character").At(0, 1, 0);
            unlocker.particleExplosion = Go("particleExplosion");
            unlocker.particleExplosion.AddComponent<ParticleSystem>();
            unlocker.BtnPlay = Go("BtnPlay");
            unlocker.BtnPlay.Button(unlocker.play);
            unlocker.BtnOpenBox = Go("BtnOpenBox");
            unlocker.BtnOpenBox.Button(unlocker.openBox);
            unlocker.BtnUnlock = Go("BtnUnlock");
            unlocker.BtnUnlock.Button(unlocker.unlockPlane);
            unlocker.textTotalGems = Text("textTotalGems", null);
        }

        static void Tapper()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            // Text objects come from the Text helper with no parent, and textTapFast is the only
            // one that starts with content.
            TapperManager tapper = Go("TapperManager").AddComponent<TapperManager>();
            tapper.textCurrency = Text("textCurrency", null);
            // Only the id is set on each DOTweenAnimation. It is the one value that tells the
            // currency shake, the watch shake and the big-coin tap apart.
            tapper.textCurrency.gameObject.AddComponent<DOTweenAnimation>().id = "TapperCurrencyShake";
            tapper.totalTextCurrency = Text("totalTextCurrency", null);
            tapper.textCurrencyTimer = Text("textCurrencyTimer", null);
            tapper.textCurrencyTimer.gameObject.AddComponent<DOTweenAnimation>().id = "TapperWatchShake";
            tapper.textTapFast = Text("textTapFast", null, "TAP FAST!");
            // The coin is the shared prefab that Assets.Register prepared before any scene loaded,
            // not an object in this scene.
            tapper.currencyObject = Assets.TapperCoin;
            tapper.smallCoins = Go("smallCoins");
            tapper.btnPlay = Go("btnPlay");
            tapper.btnPlay.Button(tapper.playBasicScene);
            tapper.imagePopUp = Go("imagePopUp");
            tapper.imagePopUp.AddComponent<EMOpenCloseMotion>();
            tapper.imagePopUp.Button(tapper.btnPlayActive);
            GameObject bigCoin = Go("bigCoin");
            bigCoin.AddComponent<DOTweenAnimation>().id = "TapperBigCoinTap";
            bigCoin.Button(tapper.clickCoin);
        }

        static void ABTest()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            ABTestController abTest = Go("ABTestController").AddComponent<ABTestController>();
            for (int variant = 0; variant < 3; variant++)
            {
                // Each pass gets a fresh copy. Without it, the lambdas would all share variant
                // and, once the loop ended, each would call setABTest(3).
                int chosen = variant;
                Go("btnTest" + variant).Button(() => abTest.setABTest(chosen));
            }
            Go("btnPlay").Button(abTest.playGameScene);
        }
    }
}
