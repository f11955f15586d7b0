// The BasicGame scene: the run (GameManagerBuildBox, the player, the tube, the obstacle slots and
// pools), the menu, play and game-over UI of UIManager, and the test panel of PELLALIOGameManager.
// Distances are in the scene's units: the ball rolls on the wall 150 from the tube's axis.
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using Mad;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        public const float WallRadius = 150f;

        static void BasicGame()
        {
            GameObject cameraObj = Go("Main Camera", null, "MainCamera").At(0, 0, -1400);
            Camera cam = cameraObj.AddComponent<Camera>();
            cameraObj.AddComponent<DOTweenAnimation>().id = "CameraShake";

            // The game manager comes first: its Start sets up the phases the slots draw from.
            GameObject gmObj = Go("GameManager", null, "GameManager");
            GameManagerBuildBox gm = gmObj.AddComponent<GameManagerBuildBox>();

            // Player: the holder moves along the tube; the rotator turns it around the axis.
            GameObject holder = Go("PlayerHolder").At(0, 0, -1100);
            PlayerMoveForword mover = holder.AddComponent<PlayerMoveForword>();
            mover.GameManager = gm;
            GameObject rotator = Go("PlayerRotator", holder.transform);
            GameObject player = Model("Player", rotator.transform).At(0, -WallRadius, 0).Scaled(40);
            player.tag = "Player";
            player.AddComponent<MeshCollider>();
            player.AddComponent<AnimationScript>().rotationAngle = new Vector3(720, 0, 0);
            GameObject trails = Go("Trails", holder.transform);
            for (int i = 1; i <= 3; i++) Go("Trail" + i, trails.transform).Inactive().AddComponent<ParticleSystem>();
            SwipeVortex swipe = holder.AddComponent<SwipeVortex>();
            swipe.player = rotator;
            swipe.trails = trails.transform;
            swipe.rotationSpeed = 0.5f;
            Go("PlayerFront", holder.transform, "PlayerFront").At(0, 0, 600).Box(400, 400, 40);
            Go("PlayerCenter", holder.transform, "PlayerCenter").Box(400, 400, 40);
            Go("GarbageCollector", holder.transform, "GarbageCollector").At(0, 0, -300).Box(400, 400, 40);
            GameObject scorerObj = Go("GameScorer", holder.transform, "GameScorer");
            scorerObj.Box(10, 10, 10);
            GameScorer scorer = scorerObj.AddComponent<GameScorer>();
            scorer.GameManager = gm;
            holder.AddComponent<PlayerDead>().gameManagerBuildBox = gm;

            // Tube: four segments; each one's mesh carries the trigger at its far end.
            GameObject tubeObj = Go("TubeController", null, "TubeController").At(0, 0, -1200);
            TubeController tube = tubeObj.AddComponent<TubeController>();
            tube.GameManager = gm;
            tube.tubeGap = 1200;
            tube.numberOfTubes = 4;
            Material tubeMaterial = new Material { name = "Tube" };
            Transform[] tubeMeshes = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject segment = Go("Tube" + i, tubeObj.transform);
                GameObject mesh = Go("TubeMesh", segment.transform);
                mesh.AddComponent<MeshRenderer>().sharedMaterial = tubeMaterial;
                mesh.Box(400, 400, 60).center = new Vector3(0, 0, 600);
                mesh.AddComponent<VortexTube>();
                tubeMeshes[i] = mesh.transform;
            }

            ObstaclesController obstacles = Go("ObstacleController", null, "ObstacleController").AddComponent<ObstaclesController>();
            obstacles.GameManager = gm;
            obstacles.obstacleNums = 6;
            Go("PoolManager", null, "PoolManager").AddComponent<ObstaclePoolManager>();
            ParticlePoolManager particles = Go("ParticlePoolManager", null, "ParticlePoolManager").AddComponent<ParticlePoolManager>();
            particles.ObstaclePrefabs.Add(Assets.CoinBurst);
            particles.obstacleTypePoolCount.Add(3);

            UIManager ui = BasicGameUI(gm);

            gm.uiManager = ui;
            gm.cam = cam;
            gm.Player = player;
            gm.playerSwipe = swipe;
            gm.GameScorer = scorer;
            gm.tubesInScene = tubeMeshes;
            gm.Characters = new[] { player };
            gm.playerDayTexture = new Texture2D(1, 1) { name = "PlayerDay" };
            gm.playerNightTexture = new Texture2D(1, 1) { name = "PlayerNight" };
            gm.Platform_ObstacleDistance = 550f;
            gm.Coin_Probability = 10;
            gm.fixedObstacleValues = new List<GameManagerBuildBox.Obstacles>
            {
                GameManagerBuildBox.Obstacles.Spike_Alternate_2, GameManagerBuildBox.Obstacles.Spike_Alternate_7,
                GameManagerBuildBox.Obstacles.Spike_RandomGap_11, GameManagerBuildBox.Obstacles.Spike_Front_1,
                GameManagerBuildBox.Obstacles.Spike_Front_2, GameManagerBuildBox.Obstacles.Spike_Front_3,
                GameManagerBuildBox.Obstacles.CShape, GameManagerBuildBox.Obstacles.CShape_SingleRotation,
                GameManagerBuildBox.Obstacles.CShape_YoyoRotation
            };
            gm.gamePlays = new List<GameManagerBuildBox.GamePlay>
            {
                Phase(2, GameManagerBuildBox.ObstaclesState.Stationary, 2, 4),
                Phase(3, GameManagerBuildBox.ObstaclesState.Move_OneTime, 2, 4),
                Phase(4, GameManagerBuildBox.ObstaclesState.Move_Any, 2, 5)
            };

            // The test panel's manager stays disabled, as its buttons need no Start of its own: one
            // start of the menu, by GameManagerBuildBox, runs the menu's once-a-level checks.
            PELLALIOGameManager tester = Go("TestGameManager").AddComponent<PELLALIOGameManager>();
            tester.enabled = false;
            tester.uiManager = ui;
            tester.Player = player;
            Wire(ui, gm, tester);
        }

        static GameManagerBuildBox.GamePlay Phase(int phases, GameManagerBuildBox.ObstaclesState moving, int min, int max)
        {
            return new GameManagerBuildBox.GamePlay
            {
                score = phases,
                gamePlayType = GameManagerBuildBox.GamePlayType.Random,
                movingState = moving,
                maxSpeed = 30,
                obstaclePhaseCountMin = min,
                obstaclePhaseCountMax = max
            };
        }

        // Objects opened and closed through EMOpenCloseMotion.
        static readonly string[] Motions =
        {
            "btnGift", "btnLevelBooster", "btnCurrencyMulti", "btnSettingContainer", "imgTotalCurrency", "btnReplay", "btnLike",
            "btnShare", "btnFortuneWheel", "imgCurrency", "btnOneMoreLife", "btnShop", "helpSliding", "btnSetting", "btnMission"
        };

        // Objects the scene holds hidden until the code shows them.
        static readonly string[] Hidden =
        {
            "RewardUI", "popUpUnlockChar", "btnOneMoreLifeBackground", "btnSettingBg", "btnSettingContainer", "levelUpNow", "imgNew",
            "ScreenShotFrame", "playerHeadCanvas", "btnShopGray", "btnSettingGray", "btnMissionGray"
        };

        static UIManager BasicGameUI(GameManagerBuildBox gm)
        {
            Transform canvas = Go("Canvas").transform;
            UIManager ui = Go("UIManager").AddComponent<UIManager>();
            ui.GameManager = gm;

            // Objects whose layout the code relies on.
            GameObject background = Go("btnOneMoreLifeBackground", canvas);
            GameObject oneMoreLife = Go("btnOneMoreLife", background.transform);
            oneMoreLife.AddComponent<Image>();
            oneMoreLife.AddComponent<EMSimpleMotion>();
            ui.btnOneMoreLifeBackground = background;
            ui.btnOneMoreLife = oneMoreLife;
            ui.textOneMoreLife = Text("textOneMoreLife", background.transform);
            ui.textOneMoreLifeContinue = Text("textOneMoreLifeContinue", background.transform);
            ui.textOneMoreLifeSkip = Text("textOneMoreLifeSkip", background.transform);

            ui.textGameOverScore = Text("textGameOverScore", canvas);
            Go("imgNewHighScore", ui.textGameOverScore.transform);

            ui.progressBar = Go("progressBar", canvas);
            ui.progressBar.AddComponent<Slider>();

            GameObject sound = Go("btnSound", canvas);
            ui.btnSound = sound;
            ui.iconSoundOn = Image("iconSoundOn", sound.transform);
            ui.iconSoundOff = Image("iconSoundOff", sound.transform);
            GameObject vibration = Go("btnVibration", canvas);
            ui.iconShock = Image("iconShock", vibration.transform);
            ui.iconMute = Image("iconMute", vibration.transform);
            MobileVibration mobileVibration = vibration.AddComponent<MobileVibration>();
            mobileVibration.iconShock = ui.iconShock;
            mobileVibration.iconMute = ui.iconMute;

            GameObject reward = Go("RewardUI", canvas);
            reward.AddComponent<RewardUIController>().textReward = Text("textReward", reward.transform);
            ui.RewardUI = reward;

            GameObject popUp = Go("popUpUnlockChar", canvas);
            BallPopUpController ballPopUp = popUp.AddComponent<BallPopUpController>();
            ballPopUp.ballParent = Go("ballParent", popUp.transform);
            ballPopUp.textChallenge = Text("textChallenge", popUp.transform);
            ballPopUp.textStatus = Text("textStatus", popUp.transform);
            GameObject ballFrame = Go("ballFrame", popUp.transform);
            ballFrame.AddComponent<EMSimpleMotion>();
            ballPopUp.ballImage = Go("ballImage", ballFrame.transform);
            ballPopUp.ballImage.AddComponent<Image>();
            Go("btnOkUnlock", popUp.transform).Button(ballPopUp.okNextUnlock);
            ui.popUpUnlockChar = popUp;

            GameObject settings = Go("btnSetting", canvas);
            ui.btnSetting = settings;
            settings.AddComponent<SettingButton>().settingDownAnim = Go("settingDown", settings.transform).AddComponent<Animator>();

            // Every other field of UIManager gets an object of its own name, as the editor wires them.
            foreach (FieldInfo f in typeof(UIManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(ui) != null) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(ui, Go(f.Name, canvas));
                else if (f.FieldType == typeof(Transform)) f.SetValue(ui, Go(f.Name, canvas).transform);
                else if (f.FieldType == typeof(Text)) f.SetValue(ui, Text(f.Name, canvas));
                else if (f.FieldType == typeof(Image)) f.SetValue(ui, Image(f.Name, canvas));
                else if (f.FieldType == typeof(Sprite)) f.SetValue(ui, Sprite(f.Name));
                else if (f.FieldType == typeof(EnergyBar)) f.SetValue(ui, Go(f.Name, canvas).AddComponent<EnergyBar>());
            }
            ui.btnTapToStart.AddComponent<TapToStartButton>();
            foreach (string name in Motions) Field(ui, name).With<EMOpenCloseMotion>();
            foreach (string name in Hidden) Field(ui, name).SetActive(false);
            return ui;
        }

        static GameObject Field(UIManager ui, string name)
        {
            object value = typeof(UIManager).GetField(name).GetValue(ui);
            return value as GameObject ?? ((Component)value).gameObject;
        }

        // Each button calls the public method the code offers for it.
        static void Wire(UIManager ui, GameManagerBuildBox gm, PELLALIOGameManager tester)
        {
            ui.btnTapToStart.Button(gm.tapToStart, tester.tapToStart);
            ui.btnOneMoreLife.Button(ui.clickOneMoreLife);
            ui.deadPanel.gameObject.Button(ui.OnClickTouchToStartAgain);
            ui.btnReplay.Button(ui.clickReplay);
            ui.btnSound.Button(ui.OnClickSoundBtn);
            GameObject.Find("btnVibration").Button(GameObject.Find("btnVibration").GetComponent<MobileVibration>().OnClickShock);
            ui.btnSetting.Button(ui.clickSetting, ui.btnSetting.GetComponent<SettingButton>().OnClickSettingBtn);
            Go("btnSettingClose", ui.btnSettingContainer.transform).Button(ui.clickSettingClosed);
            Go("btnDayNight", ui.btnSettingContainer.transform).Button(gm.toogleDay);
            ui.btnGift.Button(ui.clickGift);
            ui.freeFortuneWheelBtn.gameObject.Button(ui.OnClickFreeFortuneWheel);
            ui.btnVideoAds.Button(ui.clickVideoAds);
            ui.btnCurrencyMulti.Button(ui.clickCurrencyMultiVideo);
            ui.btnLevelBooster.Button(ui.clickLevelBooster);
            ui.levelUpNow.Button(ui.clickLevelBooster);
            ui.btnShare.Button(ui.clickShare);
            Go("btnShareFB", ui.btnSettingContainer.transform).Button(ui.OnClickShareFBBtn);
            ui.btnLike.Button(ui.clickLike);
            Go("btnRate", ui.btnSettingContainer.transform).Button(ui.clickRate);
            ui.btnRemoveAds.Button(ui.clickRemoveAds);
            ui.btnRestore.Button(ui.clickRestore);
            ui.btnGameCenter.Button(ui.clickGC);
            ui.btnShop.Button(ui.clickShop);
            ui.btnMission.Button(ui.clickMission);
            ui.btnRandomChar.Button(ui.clickRandomChar);
            ui.btnFortuneWheel.Button(ui.clickPlayFortuneWheel);
            ui.btnFortuneWheelPlay.Button(ui.clickPlayFortuneWheel);
            ui.imageGameLogo.Button(ui.clickLogo);
            ui.btnDiamondCollect.Button(tester.DiamondsGameOver);
            ui.btnHighScore.Button(tester.HighScoreGameOver);
            ui.btnComleteMeter.Button(tester.MeterCompleteGameOver);
            ui.btnTester.Button(tester.testGameOver);
            ui.btnDeleteAll.Button(ui.clickDeleteAll);
        }
    }
}
