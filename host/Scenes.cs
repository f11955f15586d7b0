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
        public static string MainScene = "BasicGame";

        /// <summary>What the host prints on arriving in each scene.</summary>
        public static readonly Dictionary<string, string[]> Shown = new Dictionary<string, string[]>();

        public static void Register()
        {
            Engine.Scenes["Loading"] = Loading;
            Engine.Scenes["BasicGame"] = BasicGame;
            Engine.Scenes["FortuneWheel"] = FortuneWheel;
            Shown["BasicGame"] = new[] { "mainPHighPoint", "btnTapToStart", "textMissionHeading" };
        }

        static void Loading()
        {
            Go("PellalioGameState").AddComponent<PellalioGameState>();
            Go("ChallengeCompletedController").AddComponent<ChallengeCompletedController>();
            Go("CurrencyMultiController").AddComponent<CurrencyMultiController>();
            Go("LevelBoosterController").AddComponent<LevelBoosterController>();
            Go("DailyRewardController").AddComponent<DailyRewardController>();
            Go("AdDisplayer").AddComponent<AdDisplayer>();

            GameObject sound = Go("SoundManager");
            sound.AddComponent<AudioSource>();
            Go("BGM", sound.transform).AddComponent<AudioSource>().clip = Clip("bgm");
            SoundManager manager = sound.AddComponent<SoundManager>();
            foreach (string clip in new[] { "soundButton", "soundCurrency", "soundGameOver", "soundGameOverStrip", "soundGiftShake",
                "soundLevelUnlocked", "soundPlayerDeath", "soundRewarded", "soundTapperCurrency", "soundTick" })
                manager.Set(clip, Clip(clip));

            Go("NetworkManager").AddComponent<NetworkManager>();
            Go("MixPanelController").AddComponent<MixPanelController>();
            Go("AdmobManager").AddComponent<AdmobManager>();
            Go("UnityAdsManager").AddComponent<UnityAdsManager>();
            Go("LoadingScene").AddComponent<LoadingScene>().MainScene = MainScene;
        }

        static void FortuneWheel()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
        }
    }
}
