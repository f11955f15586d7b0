/*
 * Drives one obstacle made of spike children and matching coin children. A layout call picks which
 * spikes and coins are active, and player triggers later animate and score them. setSpikes or
 * setSpikesWithMovingState stores the obstacle kind and motion state, hides everything, turns on a
 * subset of spikes by index (often a row of a fixed pattern table), then may enable coins. When
 * the player's front collider enters, active spikes and coins scale up and checkMovingState starts
 * the chosen rotation; when the centre collider leaves, they shrink and a score may be added.
 * Spike and coin lists are indexed together, so child order matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class SpikesController : MonoBehaviour
{
    /// <summary>
    /// Parent object whose direct children, in hierarchy order, become the coins list; coin i is
    /// paired with spike i in the trigger loops.
    /// </summary>
    public GameObject allCoins;
    /// <summary>
    /// Category of the current layout, derived from obstacleIndex by getSpikeType inside
    /// setSpikesWithMovingState.
    /// </summary>
    public SpikeType spikeType;
    GameManagerBuildBox gameManagerScript;
    GameScorer gameScorerScript;
    ObstaclePoolManager poolManagerScript;
    /// <summary>
    /// Direct children of this object in hierarchy order; the pattern-table indices and showFront's
    /// indices refer to this order.
    /// </summary>
    private List<GameObject> spikes = new List<GameObject>();
    private List<GameObject> coins = new List<GameObject>();
    public int min_Alternate = 2;
    public int max_Alternate = 3;
    public int min_RandomGap = 2;
    public int max_RandomGap = 4;
    public int min_Front = 1;
    public int max_Front = 3;
    /// <summary>
    /// Uniform scale that the first child of each active coin tweens to when the player front
    /// enters.
    /// </summary>
    public float coinScale = 0.3f;
    /// <summary>
    /// X scale that active spikes tween to on entry, with y and z going to 1; OnTriggerExit tweens
    /// x back to 0.
    /// </summary>
    public float spikeScale = 1f;
    /// <summary>
    /// Obstacle kind from the last layout call; getRotationAngel and getRotationYoyoTime switch on
    /// it when motion starts.
    /// </summary>
    GameManagerBuildBox.Obstacles obstacleIndex;
    /// <summary>
    /// Motion mode from the last layout call; checkMovingState overrides it to Stationary for
    /// Spike_Sequential.
    /// </summary>
    GameManagerBuildBox.ObstaclesState movingState;
    Vector3 spikeModelScale = Vector3.zero;

    /// <summary>
    /// Only switches the listed indices on and never switches any off, so callers hide all spikes
    /// first; an index outside spikes throws ArgumentOutOfRangeException.
    /// </summary>
    public void activeSpikePlaces(List<int> places)
    {
        for (int i = 0; i < places.Count; i++)
        {
            spikes[places[i]].SetActive(true);
        }
    }

    /// <summary>
    /// Collects both child lists here, before Start, so later layout calls and triggers find them
    /// filled.
    /// </summary>
    void Awake()
    {
        pickAllSpikes();
        pickAllCoins();
    }

    /// <summary>
    /// Applies the stored movingState, using the previous and current obstacle angles from the game
    /// manager, to this transform or to its parent. DOKill first stops any tween still running on
    /// the parent from an earlier yoyo, so a new one does not stack on it.
    /// </summary>
    void checkMovingState()
    {
        float lastObstacleAngle = gameManagerScript.previousObstacleAngle;
        float currentObstacleAngle = gameManagerScript.getObstacleAngle(obstacleIndex);
        transform.parent.transform.DOKill();
        float rotationAngle = 0f;

        // Sequential layouts never move, whatever state was stored.
        if (obstacleIndex == GameManagerBuildBox.Obstacles.Spike_Sequential)
        {
            movingState = GameManagerBuildBox.ObstaclesState.Stationary;
        }

        // The angle lookup and direction are needed only for moving states; Stationary keeps
        // rotationAngle at 0.
        if (movingState != GameManagerBuildBox.ObstaclesState.Stationary)
        {
            rotationAngle = getRotationAngel() * gameManagerScript.randomDirection();
        }

        switch (movingState)
        {
            case GameManagerBuildBox.ObstaclesState.Stationary:
                transform.localRotation = Quaternion.Euler(0, 0, currentObstacleAngle);
                break;

            // Starts from the previous obstacle's angle and, after 0.2 s, turns to rotationAngle
            // over 0.5 s; for example, with a previous angle of 30 and a rotationAngle of -70 it
            // swings from 30 to -70.
            case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                transform.localRotation = Quaternion.Euler(0, 0, lastObstacleAngle);
                transform.DOLocalRotate(new Vector3(0, 0, rotationAngle), 0.5f).SetDelay(0.2f);
                break;

            // Swings the parent evenly around the current angle. With currentObstacleAngle 90 and
            // prefixDir 40, it starts at 50 and tweens to 130 over yoyoTime, and 8 linear yoyo
            // loops give four round trips.
            case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                float yoyoTime = getRotationYoyoTime();
                float prefixDir = rotationAngle * gameManagerScript.randomDirection();
                float to = prefixDir * -1 + currentObstacleAngle;
                transform.parent.transform.localRotation = Quaternion.Euler(0, 0, to);
                transform.parent.transform.DOLocalRotate(new Vector3(0, 0, prefixDir + currentObstacleAngle), yoyoTime).SetLoops(8, LoopType.Yoyo).SetEase(Ease.Linear);
                break;

            // Hands continuous rotation to the AnimationScript component by setting its z angle
            // and its isAnimated flag; OnTriggerExit clears the flag.
            case GameManagerBuildBox.ObstaclesState.Move_Continous:
                GetComponent<AnimationScript>().rotationAngle.z = rotationAngle;
                GetComponent<AnimationScript>().isAnimated = true;
                break;
        }
    }

    /// <summary>
    /// Finds the game manager and the scorer by tag only while the manager is still null, so layout
    /// calls work even if they run before Start has assigned them.
    /// </summary>
    GameManagerBuildBox getGameManager()
    {
        if (gameManagerScript == null)
        {
            gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
            gameScorerScript = GameObject.FindGameObjectWithTag("GameScorer").GetComponent<GameScorer>();
        }
        return gameManagerScript;
    }



    /// <summary>
    /// Returns one random row of the pattern table as spike indices; each row is a comma-separated
    /// list parsed by stringToInt, so "2,7" gives [2, 7]. Any row added must use indices below
    /// spikes.Count, or activeSpikePlaces throws.
    /// </summary>
    List<int> getRandomGapArray()
    {
        List<int> gaps = new List<int>();
        string[] randomArray =
        {
            "4,9",
            "3,8",
            "2,7",
            "1,6",
            "0,5",
            "3,4,8,9",
            "2,3,7,8",
            "1,2,6,7",
            "0,1,5,6",
            "0,4,5,9",
            "3,4,7,9",
            "0,2,4,6,8",
            "1,3,5,7,9",
            "1,4,5,7,9",
            "2,3,4,7,8,9",
            "0,3,4,5,8,9",
            "0,1,4,5,6,9",
            "0,1,2,5,6,7",
            "1,2,3,6,7,8",
            "2,4,7,9",
            "1,3,6,8",
            "0,2,5,7",
            "2,4,5,6,8,9",
            "0,2,3,4,6,7",
            "1,2,4,5,6,8",
        };
        if (gameManagerScript == null)
        {
            gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
        }
        // The int overload of Random.Range excludes its max, so every row from 0 to Length - 1 can
        // be drawn.
        int index = Random.Range(0, randomArray.Length);
        return stringToInt(randomArray[index]);
    }

    /// <summary>
    /// Returns the rotation amount for the stored obstacle kind and state: a fixed value for
    /// Move_Continous and a random integer for the other two moving states. Random.Range with int
    /// arguments excludes its max, so Random.Range(60, 80) yields 60 to 79. Stationary, and every
    /// obstacle kind not listed, fall through to 0.
    /// </summary>
    public float getRotationAngel()
    {
        switch (obstacleIndex)
        {
            case GameManagerBuildBox.Obstacles.Spike_Alternate_2:

                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 20;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(60, 80);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                            return Random.Range(30, 60);
                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Alternate_7:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 10;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(60, 100);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);
                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Front_1:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 50;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);
                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Front_2:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 40;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);

                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Front_3:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 30;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);
                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Front_4:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 20;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);
                }
                break;

            case GameManagerBuildBox.Obstacles.Spike_Front_5:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return 10;
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(30, 60);
                }
                break;
            // The only non-spike kind with motion values; its yoyo range of 60 to 149 is wider
            // than the 30 to 59 of every spike kind.
            case GameManagerBuildBox.Obstacles.Cube_Single_Moving:
                switch (movingState)
                {
                    case GameManagerBuildBox.ObstaclesState.Move_Continous:
                        return Random.Range(30, 40);
                    case GameManagerBuildBox.ObstaclesState.Move_OneTime:
                        return Random.Range(100, 150);
                    case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
                        return Random.Range(60, 150);
                }
                break;

        }

        return 0;
    }

    /// <summary>
    /// Seconds for one leg of the yoyo tween in checkMovingState; kinds not listed get 0.
    /// </summary>
    public float getRotationYoyoTime()
    {
        switch (obstacleIndex)
        {
            case GameManagerBuildBox.Obstacles.Spike_Alternate_2:
                return 2.3f;

            case GameManagerBuildBox.Obstacles.Spike_Alternate_7:
                return 1;

            case GameManagerBuildBox.Obstacles.Spike_Front_1:
                return 1;

            case GameManagerBuildBox.Obstacles.Spike_Front_2:
                return 1;

            case GameManagerBuildBox.Obstacles.Spike_Front_3:
                return 1.5f;

            case GameManagerBuildBox.Obstacles.Spike_Front_4:
                return 1.5f;

            case GameManagerBuildBox.Obstacles.Spike_Front_5:
                return 3;

            case GameManagerBuildBox.Obstacles.Cube_Single_Moving:
                return 1;

            default:
                return 0;
        }


    }

    /// <summary>
    /// Spike_Alternate_2 maps to 1, Spike_Alternate_7 to 3, and every other kind to 2.
    /// </summary>
    int getSpikeAlternateNumber(GameManagerBuildBox.Obstacles obstacleIndex)
    {
        switch (obstacleIndex)
        {
            case GameManagerBuildBox.Obstacles.Spike_Alternate_2:
                return 1;
            case GameManagerBuildBox.Obstacles.Spike_Alternate_7:
                return 3;
            default:
                return 2;
        }
    }

    /// <summary>
    /// Number of spike pairs that showFront enables; Spike_Front_4 and Spike_Front_5 fall to the
    /// default of 1.
    /// </summary>
    int getSpikeFrontsNumber(GameManagerBuildBox.Obstacles obstacleIndex)
    {
        switch (obstacleIndex)
        {
            case GameManagerBuildBox.Obstacles.Spike_Front_1:
                return 1;
            case GameManagerBuildBox.Obstacles.Spike_Front_2:
                return 2;
            case GameManagerBuildBox.Obstacles.Spike_Front_3:
                return 3;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Spike_RandomGap_11 maps to 11 and every other kind to 6.
    /// </summary>
    int getSpikeRandomGapNumber(GameManagerBuildBox.Obstacles obstacleIndex)
    {
        switch (obstacleIndex)
        {
            case GameManagerBuildBox.Obstacles.Spike_RandomGap_11:
                return 11;
            default:
                return 6;
        }
    }

    SpikeType getSpikeType(GameManagerBuildBox.Obstacles obstacleIndex)
    {
        // Maps by enum order: the two Alternates, RandomGap, the five Fronts, Sequential, then
        // Cube_Single_Moving as Single; anything else (including Coin) is Coin.
        if (obstacleIndex >= GameManagerBuildBox.Obstacles.Spike_Alternate_2 && obstacleIndex <= GameManagerBuildBox.Obstacles.Spike_Alternate_7)
        {
            return SpikeType.Alternate;
        }
        else if (obstacleIndex > GameManagerBuildBox.Obstacles.Spike_Alternate_7 && obstacleIndex <= GameManagerBuildBox.Obstacles.Spike_RandomGap_11)
        {
            return SpikeType.RandomGap;
        }
        else if (obstacleIndex >= GameManagerBuildBox.Obstacles.Spike_Front_1 && obstacleIndex <= GameManagerBuildBox.Obstacles.Spike_Front_5)
        {
            return SpikeType.Front;
        }
        else if (obstacleIndex > GameManagerBuildBox.Obstacles.Spike_Front_5 && obstacleIndex <= GameManagerBuildBox.Obstacles.Spike_Sequential)
        {
            return SpikeType.Sequential;
        }
        else if (obstacleIndex > GameManagerBuildBox.Obstacles.Spike_Sequential && obstacleIndex <= GameManagerBuildBox.Obstacles.Cube_Single_Moving)
        {
            return SpikeType.Single;
        }
        else
        {
            return SpikeType.Coin;
        }

    }

    /// <summary>
    /// Deactivates every coin and zeroes the scale of its first child, so a later entry tween grows
    /// it from nothing. The loop reads spikes[i] with the coin counter, so spikes needs at least as
    /// many entries as coins.
    /// </summary>
    void hideAllCoins()
    {
        for (int i = 0; i < coins.Count; i++)
        {
            GameObject spike = spikes[i];
            GameObject coin = coins[i];
            coin.SetActive(false);
            coin.transform.GetChild(0).transform.localScale = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Deactivates every spike and sets its scale to zero. Spikes activated afterwards stay
    /// invisible until OnTriggerEnter tweens them up, and OnTriggerExit's score test relies on that
    /// zero x scale.
    /// </summary>
    public void hideAllSpkies()
    {
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject cube = spikes[i];
            cube.SetActive(false);
            cube.transform.localScale = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Used by the Sequential layout; activates one random row of the pattern table.
    /// </summary>
    public void hideLastCubes(int number)
    {
        List<int> hidePlaceHolder = getRandomGapArray();
        activeSpikePlaces(hidePlaceHolder);
    }

    /// <summary>
    /// Counterpart of activeSpikePlaces: switches the listed indices off and leaves the rest
    /// unchanged.
    /// </summary>
    public void InactiveSpikePlaces(List<int> places)
    {
        for (int i = 0; i < places.Count; i++)
        {
            spikes[places[i]].SetActive(false);
        }
    }

    /// <summary>
    /// Relies on gameManagerScript being set, by Start or by a lazy lookup, before any trigger
    /// fires.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // When the player's front enters, active spikes take the current obstacle colour as their
        // emission and grow over 0.6 s, active coins grow to coinScale, and then motion starts.
        // The loop indexes coins by the spike counter, so coins needs at least as many entries as
        // spikes.
        if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER && other.gameObject.tag == "PlayerFront")
        {
            Color ObstacleColor = gameManagerScript.getObstacleColor();
            for (int i = 0; i < spikes.Count; i++)
            {
                GameObject spike = spikes[i];
                GameObject coin = coins[i];
                if (spike.activeSelf)
                {
                    spike.transform.GetChild(0).GetComponent<MeshRenderer>().materials[0].SetColor("_EmissionColor", ObstacleColor);
                    iTween.ScaleTo(spike, iTween.Hash("x", spikeScale, "y", 1, "z", 1, "time", 0.6f));
                }
                if (coin.activeSelf)
                {
                    iTween.ScaleTo(coin.transform.GetChild(0).gameObject, iTween.Hash("x", coinScale, "y", coinScale, "z", coinScale, "time", 0.6f));
                }
            }

            checkMovingState();
        }
        else if (other.gameObject.CompareTag("PlayerCenter"))
        {
            // The centre collider entering only triggers vibration, and this branch is reached
            // during game over as well.
            VibrationUtils.Vibrate();
        }
    }

    /// <summary>
    /// Scoring point: when the player's centre leaves, continuous rotation stops, a tick plays,
    /// active spikes shrink in x over 0.4 s and coins shrink over 0.6 s.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER)
        {
            if (other.gameObject.tag == "PlayerCenter")
            {
                GetComponent<AnimationScript>().isAnimated = false;
                SoundManager.Instance.PlaySound(SoundManager.Instance.soundTick);
                // The score is added once per pass, not once per spike: the flag becomes true if
                // any active spike has an x scale above 0, meaning it was grown from the zero that
                // hideAllSpkies set.
                bool didPlayerScored = false;
                for (int i = 0; i < spikes.Count; i++)
                {
                    GameObject spike = spikes[i];
                    GameObject coin = coins[i];
                    if (spike.activeSelf)
                    {
                        if (spike.transform.localScale.x > 0)
                        {
                            didPlayerScored = true;
                        }
                        iTween.ScaleTo(spike, iTween.Hash("x", 0, "y", 1, "z", 1, "time", 0.4f));
                    }
                    if (coin.activeSelf)
                    {
                        iTween.ScaleTo(coin.transform.GetChild(0).gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.6f));
                    }
                }

                if (didPlayerScored == true)
                {
                    gameManagerScript.incrementFastScore();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds coins from the children of allCoins and rotates each one about z by 25.5 degrees
    /// times its index, so the third child (index 2) sits at 51 degrees.
    /// </summary>
    void pickAllCoins()
    {
        coins = new List<GameObject>();
        int index = 0;
        foreach (Transform cube in allCoins.transform)
        {
            coins.Add(cube.gameObject);
            cube.gameObject.transform.localRotation = Quaternion.Euler(0, 0, index * 25.5f);
            index++;
        }
    }

    /// <summary>
    /// Rebuilds spikes from this object's direct children in hierarchy order.
    /// </summary>
    void pickAllSpikes()
    {
        spikes = new List<GameObject>();
        foreach (Transform cube in transform)
        {
            spikes.Add(cube.gameObject);
        }
    }

    /// <summary>
    /// Takes pool obstacle 0 and places it on the given spike: it sets the world position first,
    /// then reparents the coin under the spike's parent and matches the spike's local position and
    /// rotation. setPoolManager must have run first.
    /// </summary>
    void setCoinAtSpike(GameObject spike)
    {
        GameObject coin = poolManagerScript.getObstacle(0);
        coin.transform.position = spike.transform.position;
        coin.transform.parent = spike.transform.parent;
        coin.transform.localPosition = spike.transform.localPosition;
        coin.transform.localRotation = spike.transform.localRotation;
    }

    /// <summary>
    /// Runs after each layout when the manager reports currency on. It enables one coin, or three
    /// in BONUS mode, each at a random index from 5 up to spikes.Count - 6, so with 20 spikes the
    /// range is 5 to 14. Draws can repeat, so BONUS mode may show fewer than three distinct coins.
    /// </summary>
    void setCoins()
    {
        getGameManager();
        if (gameManagerScript.isCurrencyOn())
        {
            int maxIndex = spikes.Count - 5;
            int coinsCount = 1;
            if (gameManagerScript.gameMode == GameManagerBuildBox.GameMode.BONUS)
            {
                coinsCount = 3;
            }
            for (int i = 0; i < coinsCount; i++)
            {
                int spikeIndex = Random.Range(5, maxIndex);
                coins[spikeIndex].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Indexes spikes 0 to 5, so it needs at least six spikes.
    /// </summary>
    void setFlowerPlaces()
    {
        GameObject helperSpike = spikes[0];
        for (int i = 1; i < 6; i++)
        {
            GameObject spikeObj = spikes[i];
            spikeObj.transform.localPosition = helperSpike.transform.position;
        }
    }

    /// <summary>
    /// Caches the pool manager found by tag; later calls keep the first one found.
    /// </summary>
    void setPoolManager()
    {
        if (poolManagerScript == null)
        {
            poolManagerScript = GameObject.FindGameObjectWithTag("PoolManager").GetComponent<ObstaclePoolManager>();
        }
    }

    /// <summary>
    /// Entry point for when the manager chooses the motion: asks it for a moving state, then lays
    /// out the obstacle through setSpikesWithMovingState.
    /// </summary>
    public void setSpikes(GameManagerBuildBox.Obstacles index)
    {

        getGameManager();
        movingState = gameManagerScript.getObstacleMovingState();
        setSpikesWithMovingState(index, movingState);

    }

    /// <summary>
    /// Stores the index and state for checkMovingState, clears coins, hides spikes and then
    /// activates the subset for the kind, and places coins last. The order matters: each show call
    /// only turns spikes on, so hiding first removes the previous layout.
    /// </summary>
    public void setSpikesWithMovingState(GameManagerBuildBox.Obstacles index, GameManagerBuildBox.ObstaclesState moveState)
    {
        obstacleIndex = index;
        movingState = moveState;
        hideAllCoins();
        spikeType = getSpikeType(index);
        switch (spikeType)
        {
            case SpikeType.Alternate:
                hideAllSpkies();
                showAlternate(index);
                break;

            case SpikeType.RandomGap:
                hideAllSpkies();
                showRandomGaps(index);
                break;

            case SpikeType.Front:
                hideAllSpkies();
                showFront(index);
                break;

            case SpikeType.Sequential:
                hideAllSpkies();
                // The count drawn here (4 to 6) is passed to hideLastCubes, which lays out a
                // random row of the pattern table.
                int spikeCount = Random.Range(4, 7);
                hideLastCubes(spikeCount);
                break;

            // Fixed layout at indices 0, 3 and 7.
            case SpikeType.Single:
                List<int> singleIndexArray = new List<int>();
                singleIndexArray.Add(0);
                singleIndexArray.Add(3);
                singleIndexArray.Add(7);
                hideAllSpkies();
                activeSpikePlaces(singleIndexArray);
                break;

            // Coin obstacles show no spikes, but setCoins below may still enable coins.
            case SpikeType.Coin:
                hideAllSpkies();
                break;
        }
        setCoins();
    }

    /// <summary>
    /// Activates every spike without touching its scale, so spikes left at zero by hideAllSpkies
    /// stay invisible.
    /// </summary>
    public void showAllSpkies()
    {
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject cube = spikes[i];
            cube.SetActive(true);
        }
    }

    /// <summary>
    /// Alternate layouts draw from the same shared pattern table as random gaps.
    /// </summary>
    public void showAlternate(GameManagerBuildBox.Obstacles index)
    {
        List<int> placeHolder = getRandomGapArray();
        activeSpikePlaces(placeHolder);
    }

    /// <summary>
    /// Enables frontNum spike pairs, each index paired with the one half the list away. With 10
    /// spikes and Spike_Front_3, i = 0, 1 and 2 give the pairs 0/5, 1/6 and 2/7. The wrap branch
    /// applies only once iStatus goes past half the count.
    /// </summary>
    public void showFront(GameManagerBuildBox.Obstacles index)
    {

        List<int> places = new List<int>();

        int frontNum = getSpikeFrontsNumber(index);
        int startIndex = 0;
        for (int i = 0; i < frontNum; i++)
        {
            int iStatus = startIndex + i;
            int oppositestartIndex = iStatus + spikes.Count / 2;
            if (iStatus > spikes.Count / 2)
            {
                oppositestartIndex = iStatus - spikes.Count / 2;
            }
            places.Add(iStatus);
            places.Add(oppositestartIndex);
        }

        activeSpikePlaces(places);
    }

    /// <summary>
    /// Same layout as showAlternate, after making sure gameManagerScript is set.
    /// </summary>
    public void showRandomGaps(GameManagerBuildBox.Obstacles index)
    {
        if (gameManagerScript == null)
        {
            gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
        }

        List<int> gap = getRandomGapArray();

        activeSpikePlaces(gap);
    }

    /// <summary>
    /// Assigns the manager and the scorer by tag on every run, replacing any lazy lookup, and then
    /// caches the pool manager.
    /// </summary>
    void Start()
    {
        gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
        gameScorerScript = GameObject.FindGameObjectWithTag("GameScorer").GetComponent<GameScorer>();
        setPoolManager();
    }

    /// <summary>
    /// Splits on commas and parses each part with int.Parse, so "0,2,5,7" gives [0, 2, 5, 7]; a
    /// non-numeric part throws FormatException.
    /// </summary>
    List<int> stringToInt(string stringsval)
    {
        List<int> subcategories = new List<int>();
        string[] categories = stringsval.Split(',');
        for (int j = 0; j < categories.Length; j++)
        {
            int number = int.Parse(categories[j]);
            subcategories.Add(number);
        }
        return subcategories;
    }

    void Update()
    {

    }

    /// <summary>
    /// Layout categories returned by getSpikeType and switched on in setSpikesWithMovingState.
    /// </summary>
    public enum SpikeType
    {

        Alternate, RandomGap, Front, Sequential, Single, Coin
    }
}
