/*
 * Runs one play session of the tube game. Awake dresses the player and tubes from saved choices,
 * reads the game mode and copies mission tuning; Start picks the first GamePlay phase and shows
 * the menu in the GAME_OVER state. While playing, callers ask getObstacleNumber,
 * getObstacleMovingState and getObstacleAngle for each obstacle: normal mode walks gamePlays and
 * fixedObstacleValues, and mission mode defers to currentMission. Score calls raise speed every
 * Speed_Step points. gameOver either offers one extra life or runs CompleteGameOver, which shows
 * an ad or the game-over UI, and gameState keeps startGame and gameOver to one action per run.
 */
using Mad;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game manager internal working.
/// </summary>
public class GameManagerBuildBox : MonoBehaviour {

    /// <summary>
    /// Read from PellalioGameState in Awake. MISSION sends obstacle queries to currentMission, and
    /// NORMAL turns on score, currency and speed-up.
    /// </summary>
    public enum GameMode
    {
        NORMAL,
        MISSION,
        BONUS
    }

    /// <summary>
    /// startGame acts only from GAME_OVER and gameOver only from any other state, so each fires
    /// once per run; Start sets GAME_OVER so the first tap can begin play.
    /// </summary>
    public enum GameState
    {
        GAME_PLAY,
        GAME_OVER,
        GAME_MISSION_COMPLETED,
        GAME_GEMS_CRUSH
    }

    /// <summary>
    /// getObstacleMovingState casts Random.Range(0, 2) to this enum, so the static pool is the
    /// first two values; Move_Any is resolved there into one of the three moving states.
    /// </summary>
    public enum ObstaclesState
    {
        Stationary,
        Move_OneTime,
        Move_Yoyo,
        Move_Continous,
        Move_Any
    }

    public enum GamePlayType
    {
        Random,
        Squential
    }

    /// <summary>
    /// One stage of normal-mode progression. score is the number of phase changes before the next
    /// entry takes over, not a point total.
    /// </summary>
    [System.Serializable]
    public struct GamePlay
    {
        public int score;
        public GamePlayType gamePlayType;
        public ObstaclesState movingState;
        public float maxSpeed;
        /// <summary>
        /// Phase length is Random.Range(Min, Max), which for ints excludes Max: Min 2 and Max 5
        /// give phases of 2 to 4 obstacles.
        /// </summary>
        public int obstaclePhaseCountMin;
        public int obstaclePhaseCountMax;
    }

    /// <summary>
    /// getObstacleNumber returns these as ints.
    /// </summary>
    public enum Obstacles
    {
        Coin = 0,
        Spike_Alternate_2,
        Spike_Alternate_7,
        Spike_RandomGap_11,
        Spike_Front_1,
        Spike_Front_2,
        Spike_Front_3,
        Spike_Front_4,
        Spike_Front_5,
        Spike_Sequential,
        Cube_Single_Moving,
        Cube_Flower,
        CShape,
        CShape_SingleRotation,
        CShape_YoyoRotation,
        M_FINISH,
        M_Spike_Alternate_2,
        M_Spike_Alternate_7,
        M_Spike_RandomGap_11,
        M_Spike_Front_1,
        M_Spike_Front_2,
        M_Spike_Front_3,
        M_Spike_Front_4,
        M_Spike_Front_5,
        M_Spike_Sequential,
        M_DRILL,
        M_FAN,
        M_DOOR,
        M_NET,
        M_RING,
        M_STRIPS,
        Empty,
        // Group bounds compared by ParentObstacleController, ObstacleBuildBox, ObstaclePoolManager
        // and MissionSpikesController.
        C_SPIKES = Spike_Alternate_2,
        /// <summary>
        /// These aliases share values with earlier members, so converting an int back to the enum,
        /// or calling ToString, may give either name.
        /// </summary>
        C_LCUBE = CShape,
        C_CHECK = CShape_YoyoRotation,
        M_SPIKES = M_Spike_Alternate_2,
        M_S_LOOP = M_Spike_Sequential,
        Spike_Single_Pyramid = M_Spike_Sequential
    }

    public int numberOfObstacles = 4;

    [Header("Platform values")]
    public float Platform_ObstacleDistance = 6f;

    public float Player_Min_Speed = 15f;
    public float Player_Max_Speed = 30f;
    public float Player_Incremental_Speed = 1.2f;
    public float Player_Rotation_Speed = 120f;
    /// <summary>
    /// updateSpeed adds speed when Score % Speed_Step == Speed_Step - 1, so with 5 this happens at
    /// scores 4, 9, 14 and so on.
    /// </summary>
    public int Speed_Step = 5;

    [Header("Config values")]
    public List<GamePlay> gamePlays = new List<GamePlay>();

    /// <summary>
    /// isCurrencyOn succeeds for draws 0..Coin_Probability of 0..99, so 10 gives 11 chances in 100.
    /// </summary>
    public int Coin_Probability = 10;
    public Obstacles staticObstacleNum = Obstacles.CShape;
    public Obstacles obstacleNum = Obstacles.Spike_Alternate_2;
    public int rotationMultiplier = 1;
    public int maxAngle = 30;
    /// <summary>
    /// getObstacleColor changes colour once each time the score reaches one below a multiple of
    /// this step.
    /// </summary>
    public int cShapeColorChangeScoreStep = 4;
    /// <summary>
    /// Smallest rotation step for a C-shape; getObstacleAngleCShapeNEW draws each offset from this
    /// value up to the allowed limit.
    /// </summary>
    public int minCshapeOffsetNew = 50;

    /// <summary>
    /// Cap on a single C-shape offset.
    /// </summary>
    public int maxCshapeOffsetNew = 100;

    /// <summary>
    /// Bound on the running C-shape angle, applied as plus or minus this value around zero.
    /// </summary>
    public int maxAngleCShapeNew = 100;

    public int currentCurrency;

    /// <summary>
    /// Loaded in Start and added once per incrementCurrency call.
    /// </summary>
    private int currencyMultiplier = 1;

    /// <summary>
    /// Pool of obstacle types for normal mode. Start and getObstacleNumber index it, so it must not
    /// be empty.
    /// </summary>
    public List<Obstacles> fixedObstacleValues = new List<Obstacles>();

    [Header("TubesInScene")]
    public Transform[] tubesInScene;

    [Header("Player values")]
    public GameObject Player;
    public float playerSpeed;
    public SwipeVortex playerSwipe;

    public GameState gameState;

    /// <summary>
    /// Number of phase changes in the current GamePlay; it is -1 until the first change.
    /// </summary>
    private int sequentialIndex = -1;
    /// <summary>
    /// Allows one extra life per run. startOneMoreLife clears it, and in mission mode it comes from
    /// PellalioGameState.
    /// </summary>
    private bool canShowOneMoreLife = true;

    public GameObject ParticlePoolManager;

    public GameScorer GameScorer;

    public Camera cam;

    public Texture playerDayTexture, playerNightTexture;

    private int scoreMultiplierOnMeter = 1;
    public int scoreMeterMaxLimit = 10;
    public int scoreIncrementMeter = 2;

    /// <summary>
    /// FastScore is the normal-mode score shown and compared with the high score. SecondChanceScore
    /// grows only after the extra life has been used.
    /// </summary>
    public int FastScore, SecondChanceScore, currentIndex;

    [Header("Particals values")]
    public GameObject playerDeath;

    public GameObject ScoreDisplay;
    public GameObject deadPosPoint;

    [Header("Feature on/off")]
    public bool turnOffEnemy;

    /// <summary>
    /// When set, obstacle type and moving state ignore mode and progression.
    /// </summary>
    public bool shouldShowStatic = false;

    public ObstaclesState obstacleState = ObstaclesState.Stationary;

    public GameObject[] Characters;

    public float previousObstacleAngle = 0;
    public int minAngle = 0;

    public int Random_11_Index = 0;
    private int gamePlayNum = 0;
    private GamePlay currentGamePlay;

    /// <summary>
    /// Counts normal-mode obstacle requests.
    /// </summary>
    public int obstacleCount = 0;

    public bool shouldShowStaticGameVersion = false;

    public GameMode gameMode = GameMode.NORMAL;

    public PellalioMission currentMission;

    [Header("C Shape Obstacle Configuration 2")]
    public int previousAngleCShapeNew = 0;

    /// <summary>
    /// Running C-shape rotation. Each new angle is this value plus an offset, and mission mode
    /// seeds it from the mission.
    /// </summary>
    public int currentAngleCShapeNew = 0;

    [Header("Colors")]
    private TubeObstacleColors tubeObstacleColors;

    private int tubeMatIndex = 0;
    /// <summary>
    /// Filled lazily by getTubeMaterial through changeTubeColorAfterGap.
    /// </summary>
    private Material tubeMat;

    private Material cShapeMat;

    /// <summary>
    /// Score at which the obstacle colour last changed, so repeated calls at the same score change
    /// it only once.
    /// </summary>
    private int scoreAtColorChange = 0;
    private int colorIndex = 0;

    private int spikeHeadColorIndex = 0;

    public UIManager uiManager;
    public int Score;
    /// <summary>
    /// Rounds left on the saved currency multiplier; GameOverUI spends one per finished round.
    /// </summary>
    private int currencyMultiplierRound = 0;

    /// <summary>
    /// Obstacles served in the current phase, and the length that phase needs before a new one
    /// starts.
    /// </summary>
    private int squentialPhaseCount = 0;
    private int squentialMaxPhaseCount = 3;

    private void Awake()
    {
        // The player and colour setup come first. The mode must be read before setMissionValues,
        // which checks it.
        setRandomCharAndTube();
        loadTubeObstacleColorObj();

        gameMode = PellalioGameState.Instance.getGameMode();

        setMissionValues();

        uiManager.updateCurrency(0);
    }

    public void breakPlayerInvinibility()
    {
        // Turns the player's collider back on so collisions can count again.
        Player.GetComponent<MeshCollider>().enabled = true;
    }

    public void cameraFrontRemove()
    {
    }

    /// <summary>
    /// Needs tubeObstacleColors from Awake. The texture path uses the 1-based tube number, so tube
    /// 0 loads TubeTextures/Tube1. Reading .material on the first tube caches that renderer's own
    /// material instance for getTubeMaterial.
    /// </summary>
    public void changeTubeColorAfterGap()
    {
        int tubeIndex = UserDefaultsHandler.getSelectedTube();
        string path = "TubeTextures";
        cam.backgroundColor = tubeObstacleColors.CameraColor;
        Color colorVar = tubeObstacleColors.TubeTextureCol;

        Texture texture = Resources.Load(path + "/Tube" + (tubeIndex + 1), typeof(Texture)) as Texture;
        GameObject.FindGameObjectWithTag("TubeController").GetComponent<TubeController>().changeTubeColor(colorVar, texture);
        tubeMat = tubesInScene[0].GetComponent<MeshRenderer>().material;
    }

    /// <summary>
    /// Completes the game over.
    /// </summary>
    /// <param name="interstialDelay">Interstial delay.</param>
    public void CompleteGameOver(float interstialDelay)
    {
        // Mission failure is logged as difficulty plus mission number, such as Easy3. The first ad
        // network that is ready is shown. Update returns to the mission scene when a Facebook or
        // AdMob ad finishes, the Unity Ads callback does so for its ad, and with no ad ready the
        // scene loads after interstialDelay.
        if (gameMode == GameMode.MISSION)
        {
            if (PellalioGameState.Instance.getMissionDifficult() == MissionGenericController.MissionDifficulty.EASY)
            {
                UmengCustomManager.FailedLevel("Easy" + PellalioGameState.Instance.getMissionNum());
            }
            else if (PellalioGameState.Instance.getMissionDifficult() == MissionGenericController.MissionDifficulty.MEDIUM)
            {
                UmengCustomManager.FailedLevel("Medium" + PellalioGameState.Instance.getMissionNum());
            }
            else if ((PellalioGameState.Instance.getMissionDifficult() == MissionGenericController.MissionDifficulty.HIGH))
            {
                UmengCustomManager.FailedLevel("High" + PellalioGameState.Instance.getMissionNum());
            }
            if (BaiduInterAD.Instance.IsADLoaded)
            {
                BaiduInterAD.Instance.ShowAD();
            }
            else if (FBAdManager.isInterstitialAdEnable && FBAdManager.IsInterstitialVideoReady())
            {
                FBAdManager.ShowInterstitialVideo();
            }
            else if (AdmobManager.IsInterstitialReady())
            {
                AdmobManager.ShowInterstitial();
            }
            else if (UnityAdsManager.IsUnityAdReady())
            {
                var options = new ShowOptions { resultCallback = HandleMissionInterstitialAds };
                Advertisement.Show(UnityAdsManager.gameId, options);
            }
            else
            {
                Invoke("showMissionScene", interstialDelay);
            }
        }
        else
        {
            // In normal mode a round is counted and analytics sent. The high-score flag is saved
            // only when FastScore is strictly greater than the stored high score.
            UserDefaultsHandler.saveRoundsPlayed(); //increment rounds
            RoundPlayedAnalytics();

            int presentHight = UserDefaultsHandler.getHighScore();

            if (FastScore > presentHight)
                UserDefaultsHandler.saveHighScoreBeaten();

            ChallengeCompletedController.Instance.incrementRounds();

            GameOverUI();
        }
    }

    public void gameOver()
    {
        // turnOffEnemy disables death entirely.
        if (!turnOffEnemy)
        {
            // Stopping, music and the death sound run on every call, but the state check below
            // lets the shake and the life or game-over flow happen only once.
            playerSwipe.stopGame();

            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlaySound(SoundManager.Instance.soundPlayerDeath);
            if (gameState != GameState.GAME_OVER)
            {
                cam.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayById("CameraShake");

                gameState = GameState.GAME_OVER;

                if (isOneMoreLife())
                {
                    uiManager.showOneMoreLifeBtn();
                }
                else
                {
                    CompleteGameOver(1f); //if failed, show ads imediately
                }
            }
        }
    }

    /// <summary>
    /// Sets UI and show Game over menu.
    /// </summary>
    public void GameOverUI()
    {
        // Spends one multiplier round, so 3 is saved as 2. With none left, the multiplier resets
        // to 1.
        if (currencyMultiplierRound > 0)
        {
            UserDefaultsHandler.saveCurrencyMultiplierRound(currencyMultiplierRound - 1);
        }
        else
        {
            UserDefaultsHandler.saveCurrencyMultiplier(1);
        }

        uiManager.gameOver(FastScore, currentCurrency);
    }

    public float getCShapeYoYoAngel()
    {
        // Random.Range on ints excludes the upper bound, so the result is plus or minus 30 to 49.
        int angle = Random.Range(30, 50);
        int plusOrMinus = Random.Range(0, 2);
        if (plusOrMinus == 0)
        {
            plusOrMinus = -1;
        }
        return angle * plusOrMinus;
    }

    /// <summary>
    /// Distance left to the angle limit in the given direction. With limit 100 and current 40: +1
    /// gives 60, and -1 gives |-100 - 40| = 140. The positive branch can go negative if the current
    /// angle is past the limit, which makes the caller swap direction.
    /// </summary>
    private int getMaxAllowableAngleInInDirection(int direction)
    {
        if (direction == 1)
        {
            //Positive
            return maxAngleCShapeNew - currentAngleCShapeNew;
        }
        else
        {
            int maxAngle = maxAngleCShapeNew * -1;
            int maxAllowableAngle = maxAngle - currentAngleCShapeNew;
            if (maxAllowableAngle < 0)
                maxAllowableAngle = maxAllowableAngle * -1;
            return maxAllowableAngle;
        }
    }

    public int getNumToIncreaseScore()
    {
        return 1;
    }

    /// <summary>
    /// The yoyo C-shape gets its own random angle, and every other obstacle advances the running
    /// C-shape angle.
    /// </summary>
    public float getObstacleAngle(Obstacles obstacleIndex)
    {
        float angle = 0;
        if (obstacleIndex == Obstacles.CShape_YoyoRotation)
        {
            angle = getCShapeYoYoAngel();
        }
        else
        {
            //normal c shape
            angle = getObstacleAngleCShapeNEW();
        }

        previousObstacleAngle = angle;

        return angle;
    }

    /// <summary>
    /// Example with min 50, max 100, limit 100 and current 80: +1 allows only 20, which is under
    /// 50, so it swaps to -1 and allows 180, capped to 100. The offset is then drawn from 50..99
    /// and negated, for example -70, and current becomes 10.
    /// </summary>
    public float getObstacleAngleCShapeNEW()
    {
        //returns the angle for every C Shape obstacle to turn.

        int direction = randomDirection();

        int maxAllowableAngle = getMaxAllowableAngleInInDirection(direction);

        if (maxAllowableAngle < minCshapeOffsetNew)
        {
            //swap direction
            direction = direction * -1;
            maxAllowableAngle = getMaxAllowableAngleInInDirection(direction);
        }

        if (maxAllowableAngle > maxCshapeOffsetNew)
        {
            maxAllowableAngle = maxCshapeOffsetNew;
        }

        int offset = Random.Range(minCshapeOffsetNew, maxAllowableAngle);

        if (direction == -1)
        {
            offset = offset * -1;
        }

        int angle = currentAngleCShapeNew + offset;
        currentAngleCShapeNew = angle;
        return angle;
    }

    /// <summary>
    /// Outside mission mode this and the next two getters return fixed defaults.
    /// </summary>
    public MissionGenericController.MissionCategories getObstacleCategory()
    {
        if (gameMode == GameMode.MISSION)
            return currentMission.getObstacleCategory();
        else
            return MissionGenericController.MissionCategories.SMALL_SKIP_1;
    }

    public Color getObstacleColor()
    {
        // With step 4 the colour changes at scores 3, 7, 11 and so on. scoreAtColorChange stops a
        // second reset at the same score.
        if ((GameScorer.score % cShapeColorChangeScoreStep) == cShapeColorChangeScoreStep - 1)
        {
            if (scoreAtColorChange < GameScorer.score)
            {
                scoreAtColorChange = GameScorer.score;
                tubeObstacleColors.resetObstacleCurrentColor();
            }
        }
        return tubeObstacleColors.currentObstacleColor.ObstacleColor1;
    }

    /// <summary>
    /// Reads the same current colour entry without starting a change.
    /// </summary>
    public Color getObstacleColor2()
    {
        return tubeObstacleColors.currentObstacleColor.ObstacleColor2;
    }

    public MissionGenericController.MissionDifficulty getObstacleDifficulty()
    {
        if (gameMode == GameMode.MISSION)
            return currentMission.getObstacleDifficulty();
        else
            return MissionGenericController.MissionDifficulty.EASY;
    }

    public MissionGenericController.MissionDirection getObstacleDirectionMove()
    {
        if (gameMode == GameMode.MISSION)
            return currentMission.getObstacleDirectionMove();
        else
            return MissionGenericController.MissionDirection.ClockWise;
    }

    /// <summary>
    /// Gets the obstacle random state.
    /// </summary>
    /// <returns>The obstacle random state.</returns>
    public ObstaclesState getObstacleMovingState()
    {
        if (shouldShowStatic)
        {
            // The cast gives Stationary or Move_OneTime.
            return (ObstaclesState)Random.Range(0, 2);
        }

        if (gameMode == GameMode.MISSION)
            return currentMission.getObstacleMovingState();
        else
        {
            obstacleState = ObstaclesState.Stationary;

            if (currentGamePlay.movingState == ObstaclesState.Move_Any)
            {
                // Range(0, 3) yields 0 to 2, which picks one of the three moving states.
                switch (Random.Range(0, 3))
                {
                    case 0:
                        obstacleState = ObstaclesState.Move_Continous;
                        break;

                    case 1:
                        obstacleState = ObstaclesState.Move_Yoyo;
                        break;

                    case 2:
                        obstacleState = ObstaclesState.Move_OneTime;
                        break;

                    default:
                        obstacleState = ObstaclesState.Stationary;
                        break;
                }
            }
            else
            {
                obstacleState = currentGamePlay.movingState;
            }

            return obstacleState;
        }
    }

    /// <summary>
    /// Gets the obstacle number.
    /// </summary>
    /// <returns>The obstacle number.</returns>
    public int getObstacleNumber()
    {
        // In random play, a phase keeps one type for squentialMaxPhaseCount obstacles, then draws
        // a new length and type. Start sets the count to -1 because the call that ends a phase
        // already returns the new type. With length 3, calls 1 to 3 count 0 to 2 and return the
        // first type, and call 4 switches.
        if (shouldShowStatic)
        {
            return (int)staticObstacleNum;
        }

        if (gameMode == GameMode.MISSION)
            return (int)currentMission.getObstacleNumber();
        else
        {
            obstacleCount++;
            if (currentGamePlay.gamePlayType == GamePlayType.Random)
            {
                squentialPhaseCount++;
                if (squentialPhaseCount >= squentialMaxPhaseCount)
                {
                    squentialPhaseCount = 0;
                    sequentialIndex++;
                    squentialMaxPhaseCount = Random.Range(currentGamePlay.obstaclePhaseCountMin, currentGamePlay.obstaclePhaseCountMax);
                    int newIndex = Random.Range(0, fixedObstacleValues.Count);
                    obstacleNum = fixedObstacleValues[newIndex];
                }

                // After currentGamePlay.score phase changes, play moves to the next GamePlay;
                // obstacleNum stays the same until the next phase change.
                if (sequentialIndex >= currentGamePlay.score)
                {
                    updateGamePlay();
                }
            }
            else
            {
                // Sequential type: each phase takes the next type of fixedObstacleValues in order,
                // and after currentGamePlay.score phases the next GamePlay entry takes over.
                squentialPhaseCount++;
                if (squentialPhaseCount >= squentialMaxPhaseCount)
                {
                    sequentialIndex++;
                    squentialPhaseCount = 0;
                }

                if (sequentialIndex >= currentGamePlay.score)
                {
                    updateGamePlay();
                }

                // The index is -1 before the first phase and after updateGamePlay, so it is
                // clamped to 0. The modulo wraps it: with 5 values, index 7 uses entry 2.
                if (sequentialIndex < 0) sequentialIndex = 0;
                obstacleNum = fixedObstacleValues[sequentialIndex % fixedObstacleValues.Count];
            }

            return (int)obstacleNum;
        }
    }

    public Material getPlayerBaseMaterial()
    {
        return getSelectedCharacter().GetComponent<Renderer>().sharedMaterial;
    }

    public int getPlayerIndex()
    {
        return UserDefaultsHandler.getSelectedPlayer();
    }

    public GameObject getSelectedCharacter()
    {
        // Returns the first entry whatever the saved selection is.
        return Characters[0];
    }

    /// <summary>
    /// Gets the spike alternate number.
    /// </summary>
    /// <returns>The spike alternate number.</returns>
    public int getSpikeAlternateNumber()
    {
        // Below score 4 this gives 6 to 8, because the upper bound is excluded; after that it
        // gives 2.
        if (GameScorer.score < 4)
            return Random.Range(6, 9);

        return 2;
    }

    /// <summary>
    /// Gets the spike fronts number.
    /// </summary>
    /// <returns>The spike fronts number.</returns>
    public int getSpikeFrontsNumber()
    {
        return 5;
    }

    /// <summary>
    /// Gets the spike random gap number.
    /// </summary>
    /// <returns>The spike random gap number.</returns>
    public int getSpikeRandomGapNumber()
    {
        return 5;
    }

    /// <summary>
    /// Gets the spike type.
    /// </summary>
    /// <returns>The spike type.</returns>
    public int getSpikeType()
    {
        // 0 up to and including score 30, 1 after.
        if (GameScorer.score <= 30)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    public Material getTubeMaterial()
    {
        // Builds the cached material on first use.
        if (tubeMat == null)
        {
            changeTubeColorAfterGap();
        }
        return tubeMat;
    }

    public void incrementCurrency()
    {
        // The multiplier was loaded in Start.
        currentCurrency += currencyMultiplier;
        uiManager.updateCurrency(currentCurrency);
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundCurrency);
    }

    public void incrementFastScore()
    {
        // Currency is recomputed from score as floor(FastScore * 0.2), so 12 gives 2, replacing
        // any amount added by incrementCurrency.
        if (gameMode == GameMode.NORMAL)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Vector3 apperPos = player.transform.position;
            apperPos.y += 0.5f;
            FastScore += getNumToIncreaseScore();
            updateUiMangerScore(FastScore);

            if (!canShowOneMoreLife)
                SecondChanceScore += getNumToIncreaseScore();

            currentCurrency = Mathf.FloorToInt(FastScore * 0.2f);

            uiManager.updateCurrency(currentCurrency);
        }
        else
        {
            // Missions count obstacles crossed instead of points.
            currentMission.obstacleCrossedNum++;
        }
    }

    public void incrementScore()
    {
        // updateSpeed tests Score, so Score must be copied first.
        Score = GameScorer.score;
        updateSpeed();
    }

    /// <summary>
    /// Intials the game speed fast.
    /// </summary>
    public void intialGameSpeedFast()
    {
    }

    public bool isCurrencyOn()
    {
        int per = Random.Range(0, 100);
        return per <= Coin_Probability;
    }

    /// <summary>
    /// Determines whether this instance is one more life.
    /// </summary>
    /// <returns><c>true</c> if this instance is one more life; otherwise, <c>false</c>.</returns>
    private bool isOneMoreLife()
    {
        return canShowOneMoreLife;
    }

    /// <summary>
    /// Loads the after waitgame over.
    /// </summary>
    /// <returns>The after waitgame over.</returns>
    private IEnumerator LoadAfterWaitgameOver()
    {
        yield return new WaitForSeconds(0.2f);
        GameOverUI();
    }

    private void loadTubeObstacleColorObj()
    {
        string path = "TubeObstacleColors";
        // Tube numbers in resource names are 1-based, so tube 0 loads
        // TubeObstacleColors/Tube1Colors. The prefab is instantiated so its TubeObstacleColors
        // component exists in the scene.
        int tubeSelected = UserDefaultsHandler.getSelectedTube() + 1;
        string resourcePath = path + "/Tube" + tubeSelected + "Colors";
        GameObject tubeobstaleceObj = Instantiate(Resources.Load(resourcePath) as GameObject);
        tubeObstacleColors = tubeobstaleceObj.GetComponent<TubeObstacleColors>();
    }

    /// <summary>
    /// Makes the speed normal.
    /// </summary>
    private void makeSpeedNormal()
    {
        playerSpeed = Player_Min_Speed;
    }

    public int randomDirection()
    {
        // Draws from 0 to 999 with a cut at 500, so each direction has equal odds.
        int radomNumber = Random.Range(0, 1000);
        int direction = 1;
        if (radomNumber < 500)
        {
            direction = -1;
        }
        return direction;
    }

    public void RoundPlayedAnalytics()
    {
        VoodooSauce.OnGameFinished(FastScore); // send score to voodoo
    }

    private void setCameraBGColor()
    {
    }

    private void setDay()
    {
        uiManager.setDayState();
        // Sets the day UI state and reapplies the tube colours and texture.
        changeTubeColorAfterGap();
        Texture resourceLoadedTexture = playerDayTexture;

        if (UserDefaultsHandler.getSelectedTube() == 0)
        {
            resourceLoadedTexture = playerDayTexture;
        }
        else if (UserDefaultsHandler.getSelectedTube() == 1)
        {
            resourceLoadedTexture = playerNightTexture;
        }
    }

    private void setGameLookConfig()
    {
    }

    public void setGammeVersion(int ver)
    {
    }

    /// <summary>
    /// Sets the mission values.
    /// </summary>
    private void setMissionValues()
    {
        // A mission overrides the C-shape angle settings, base speed, obstacle spacing and
        // extra-life permission.
        if (gameMode == GameMode.MISSION)
        {
            currentMission = PellalioGameState.Instance.getCurrentMisssion();
            previousAngleCShapeNew = currentMission.previousAngleCShapeNew;
            currentAngleCShapeNew = currentMission.currentAngleCShapeNew;
            maxCshapeOffsetNew = currentMission.maxCshapeOffsetNew;
            minCshapeOffsetNew = currentMission.minCshapeOffsetNew;
            maxAngleCShapeNew = currentMission.maxAngleCShapeNew;
            Player_Min_Speed = currentMission.ballSpeed;
            Platform_ObstacleDistance = currentMission.obstacleDistance;
            canShowOneMoreLife = PellalioGameState.Instance.getCanOneMoreLife();
        }
    }

    private void setRandomCharAndTube()
    {
        // A temporary copy of the saved character prefab lends its mesh, avatar and texture to the
        // existing Player, then is destroyed.
        GameObject objectIns = Resources.Load("FBX/Chars/" + getPlayerIndex(), typeof(GameObject)) as GameObject;
        GameObject charactor = Instantiate(objectIns);
        charactor.SetActive(false);
        Player.GetComponent<MeshFilter>().mesh = charactor.GetComponent<MeshFilter>().mesh;
        Player.GetComponent<Animator>().avatar = charactor.GetComponent<Animator>().avatar;
        Player.GetComponent<MeshRenderer>().material.mainTexture = charactor.GetComponent<MeshRenderer>().material.mainTexture;
        Destroy(charactor);

        int tubeIndex = UserDefaultsHandler.getSelectedTube();
        // The sprite goes into each tube's shared material, so every renderer using those
        // materials shows it.
        Sprite spriteVar = Resources.Load("backguand/back" + (tubeIndex + 1), typeof(Sprite)) as Sprite;
        for (int x = 0; x < tubesInScene.Length; x++)
        {
            Material tubeMatrial = tubesInScene[x].GetComponent<MeshRenderer>().sharedMaterial;
            tubeMatrial.SetTexture("_EmissionMap", spriteVar.texture);
        }
    }

    public void ShopScreen()
    {
        SceneManager.LoadScene("CharSelectorShop");
    }

    public void showMenu()
    {
        uiManager.showGameStartUI();
    }

    public void showMissionScene()
    {
        ScenePlayer.sceneMissionGame();
    }

    /// <summary>
    /// Use initialization.
    /// </summary>
    private void Start()
    {
        UserDefaultsHandler.addGems(0);
        currencyMultiplier = UserDefaultsHandler.getCurrencyMulti();
        currencyMultiplierRound = UserDefaultsHandler.getCurrencyMultiRound();

        // gamePlays must have at least one entry and fixedObstacleValues must not be empty. Start
        // sets up the first phase the same way updateGamePlay does.
        currentGamePlay = gamePlays[gamePlayNum];
        squentialMaxPhaseCount = Random.Range(currentGamePlay.obstaclePhaseCountMin, currentGamePlay.obstaclePhaseCountMax);
        int newIndex = Random.Range(0, fixedObstacleValues.Count);
        obstacleNum = fixedObstacleValues[newIndex];

        squentialPhaseCount = -1;

        tubeMatIndex = 1;
        // Sets the speed of the player
        playerSpeed = Player_Min_Speed;
        // GAME_OVER here lets the first tap pass the check in startGame.
        gameState = GameState.GAME_OVER;
        showMenu();
        setDay();
        if (UserDefaultsHandler.isGameLaunchedFirst())
        {
        }

        VoodooSauce.OnGameStarted(); // needed for analytics
    }

    public void startGame()
    {
        if (gameState == GameState.GAME_OVER)
        {
            playerSwipe.startGame();
            gameState = GameState.GAME_PLAY;
            uiManager.showGamePlayUI();
            SoundManager.Instance.PlayBGM();
        }
    }

    public void startOneMoreLife()
    {
        if (gameMode == GameMode.MISSION)
        {
            // Mission mode reloads the scene, so the spent life is stored in PellalioGameState.
            PellalioGameState.Instance.setCanOneMoreLife(false);
            currentMission.setObstacleNum();
            ScenePlayer.sceneBasicGame();
        }
        else
        {
            // In normal mode the extra life is spent and the game waits for a tap. gameState stays
            // GAME_OVER, so startGame can resume play.
            playerSpeed = Player_Min_Speed;
            canShowOneMoreLife = false;
            GameObject.FindGameObjectWithTag("ObstacleController").GetComponent<ObstaclesController>().hideOneMoreLifeStarObstacles();
            Player.SetActive(true);
            uiManager.btnTapToStart.SetActive(true);
        }
    }

    public void tapToStart()
    {
        startGame();
    }

    /// <summary>
    /// Toogles the day night.
    /// </summary>
    public void toogleDay()
    {
        UserDefaultsHandler.toggleDay();
        int tubeInt;
        // Switches between tubes 0 and 1; any other saved index becomes 1.
        if (UserDefaultsHandler.getSelectedTube() == 1)
            tubeInt = 0;
        else
            tubeInt = 1;

        UserDefaultsHandler.saveTubeSelected(tubeInt);
        setDay();
    }

    private void Update()
    {
        // Polls for a finished mission ad. Each flag is reset and a new ad loaded before the scene
        // changes, so it fires once.
        if (gameMode == GameMode.MISSION)
        {
            if (FBAdManager.IsCompleteInterstitialVideoPlay())
            {
                FBAdManager.ResetInterstitialVideo();
                FBAdManager.LoadInterstitialVideo();
                showMissionScene();
            }
            else if (AdmobManager.IsCompleteInterstitial)
            {
                AdmobManager.IsCompleteInterstitial = false;
                AdmobManager.LoadInterstitial();
                showMissionScene();
            }
        }
    }

    private void updateGamePlay()
    {
        gamePlayNum++;
        // Past the last entry the index stays on it, so the final GamePlay repeats.
        if (gamePlayNum >= gamePlays.Count)
        {
            gamePlayNum = gamePlays.Count - 1;
        }
        currentGamePlay = gamePlays[gamePlayNum];
        // Resets the phase counters as Start does, so the next phase change sets the index to 0.
        sequentialIndex = -1;
        squentialPhaseCount = -1;
        squentialMaxPhaseCount = Random.Range(currentGamePlay.obstaclePhaseCountMin, currentGamePlay.obstaclePhaseCountMax);
    }

    /// <summary>
    /// Updates the speed.
    /// </summary>
    public void updateSpeed()
    {
        if (gameMode == GameMode.NORMAL)
        {
            // Example with base 15 and step 1.2: at score 4 speed becomes 16.2 and at score 9 it
            // becomes 17.4, capped at Player_Max_Speed.
            if (Score % Speed_Step == Speed_Step - 1) // after each 5 count
            {
                playerSpeed += Player_Incremental_Speed;

                if (playerSpeed > Player_Max_Speed)
                    playerSpeed = Player_Max_Speed;

                // Both thresholds sit below the default base speed, so from the first step on any
                // speed of 10 or more sets the spacing to 550.
                if (playerSpeed > 8.5f && playerSpeed < 10.0f)
                {
                    Platform_ObstacleDistance = 500f;
                }
                else if (playerSpeed >= 10.0f)
                {
                    Platform_ObstacleDistance = 550f;
                }
            }
        }
    }

    private void updateUiMangerScore(int uiScore)
    {
        uiManager.updateScore(uiScore);
    }

    #region TestCases and Unused functions.

    private void InitBallLockStatus()
    {
        // Sets the lock status of every character name, prefix plus index, to 0.
        for (int j = 0; j < UserDefaultsHandler.CharTotalNumber; j++)
        {
            string charName = UserDefaultsHandler.CharPrefix + j;
            UserDefaultsHandler.savePlaneLockStatus(charName, 0);
        }
    }

    private void HandleMissionInterstitialAds(ShowResult result)
    {
        // Shows the mission scene whatever the ad result.
        showMissionScene();
    }

    #endregion
}
