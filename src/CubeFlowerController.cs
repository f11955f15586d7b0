/*
 * Manages a ring of spike children plus coins paired with them by index. setSpikes reshows every
 * spike at zero scale and disables 10 or 11 of them from one end. It then stacks the rest at the
 * first spike's angle. When the player's front enters with a positive score, the whole flower gets
 * a random tilt. Active spikes grow and fan out to their own angles, while coins in gaps grow.
 * When the player's centre leaves, spikes vanish and coins shrink.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CubeFlowerController : MonoBehaviour
{

    public GameObject allCoins;

    private GameManagerBuildBox gameManagerScript;

    private GameScorer gameScorerScript;

    private ObstaclePoolManager poolManagerScript;

    /// <summary>
    /// Every direct child of this transform is treated as a spike, and coins[i] pairs with
    /// spikes[i].
    /// </summary>
    private List<GameObject> spikes = new List<GameObject>();

    private List<GameObject> coins = new List<GameObject>();

    public float coinScale = 0.3f;

    public float spikeScale = 0.5f;

    private GameManagerBuildBox.Obstacles obstacleIndex;

    private void Awake()
    {
        pickAllSpikes();
        pickAllCoins();
    }

    /// <summary>
    /// Each index must be within the spikes list, otherwise indexing throws.
    /// </summary>
    public void activeSpikePlaces(List<int> places)
    {
        for (int i = 0; i < places.Count; i++)
        {
            spikes[places[i]].SetActive(true);
        }
    }

    private GameManagerBuildBox getGameManager()
    {
        if (gameManagerScript == null)
        {
            gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
            gameScorerScript = GameObject.FindGameObjectWithTag("GameScorer").GetComponent<GameScorer>();
        }
        return gameManagerScript;
    }

    /// <summary>
    /// Assumes there are at least as many spikes as coins; each coin is parked at its spike's spot
    /// with zero scale so a later grow starts from nothing.
    /// </summary>
    private void hideAllCoins()
    {
        for (int i = 0; i < coins.Count; i++)
        {
            GameObject spike = spikes[i];
            GameObject coin = coins[i];
            coin.SetActive(false);
            coin.transform.localPosition = spike.transform.localPosition;
            coin.transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    public void hideAllSpkies()
    {
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject spike = spikes[i];
            spike.SetActive(false);
            spike.transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Either disables indices 1..number, which always keeps index 0, or the last number of spikes.
    /// With 14 spikes and number 10, the second branch disables 13 down to 4.
    /// </summary>
    public void hideLastCubes(int number)
    {
        List<int> numbers = new List<int>();
        int lastIndex = spikes.Count - 1;
        if (Random.Range(0, 2) == 1)
        {
            for (int i = 1; i <= number; i++)
            {
                numbers.Add(i);
            }
        }
        else
        {
            for (int j = 0; j < number; j++)
            {
                numbers.Add(lastIndex);
                lastIndex--;
            }
        }
        InactiveSpikePlaces(numbers);
    }

    public void InactiveSpikePlaces(List<int> places)
    {
        for (int i = 0; i < places.Count; i++)
        {
            spikes[places[i]].SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (gameManagerScript.gameState == GameManagerBuildBox.GameState.GAME_OVER)
        {
            return;
        }
        // Nothing animates until the scorer's score is above zero.
        if (gameScorerScript.score <= 0)
        {
            return;
        }
        if (other.gameObject.tag == "PlayerFront")
        {
            // The integer Range gives 70–149 degrees, and randomDirection sets its sign.
            float angle = Random.Range(70, 150) * gameManagerScript.randomDirection();
            transform.localRotation = Quaternion.Euler(0f, 0f, angle);
            for (int i = 0; i < spikes.Count; i++)
            {
                GameObject spike = spikes[i];
                GameObject coin = coins[i];
                if (spike.activeSelf)
                {
                    // setSpikes left each spike at zero scale and the first spike's angle; this
                    // snaps it to full size and fans it to i × 25.5°, e.g. index 3 to 76.5°.
                    spike.transform.localScale = new Vector3(1f, 1f, 1f);
                    Vector3 to = new Vector3(0f, 0f, i * 25.5f);
                    spike.transform.DOLocalRotate(to, 0.4f, RotateMode.Fast);
                }
                else if (coin.activeSelf)
                {
                    object[] args = new object[]
                    {
                        "x", coinScale,
                        "y", coinScale,
                        "z", coinScale * 2f,
                        "time", 0.6f
                    };
                    iTween.ScaleTo(coin, iTween.Hash(args));
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER && other.gameObject.tag == "PlayerCenter")
        {
            // Stops the AnimationScript motion once the player has passed through.
            GetComponent<AnimationScript>().isAnimated = false;
            SoundManager.Instance.PlaySound(SoundManager.Instance.soundTick, true, 1f);
            for (int i = 0; i < spikes.Count; i++)
            {
                GameObject spike = spikes[i];
                GameObject coin = coins[i];
                if (spike.activeSelf)
                {
                    spike.transform.localScale = new Vector3(0f, 0f, 0f);
                }
                else if (coin.activeSelf)
                {
                    object[] args = new object[]
                    {
                        "x", 0,
                        "y", 0,
                        "z", 0,
                        "time", 0.6f
                    };
                    iTween.ScaleTo(coin, iTween.Hash(args));
                }
            }
        }
    }

    private void pickAllCoins()
    {
        coins = new List<GameObject>();
        foreach (Transform child in allCoins.transform)
        {
            coins.Add(child.gameObject);
        }
    }

    private void pickAllSpikes()
    {
        spikes = new List<GameObject>();
        int index = 0;
        foreach (Transform child in transform)
        {
            spikes.Add(child.gameObject);
            // Sets each spike's starting angle at index × 25.5°, the same spacing the enter tween
            // fans back to.
            child.localRotation = Quaternion.Euler(0f, 0f, index * 25.5f);
            index++;
        }
    }

    private void setCoinAtSpike(GameObject spike)
    {
        // Takes pool entry 0 and gives it the spike's parent, local position and rotation;
        // poolManagerScript is set only in Start.
        GameObject coin = poolManagerScript.getObstacle(0);
        coin.transform.position = spike.transform.position;
        coin.transform.parent = spike.transform.parent;
        coin.transform.localPosition = spike.transform.localPosition;
        coin.transform.localRotation = spike.transform.localRotation;
    }
    
    private void setCoins()
    {
        getGameManager();
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject spike = spikes[i];
            // Range(0, 100) yields 0–99, so a Coin_Probability of 30 gives a coin in 30 % of gaps.
            if (!spike.activeSelf && Random.Range(0, 100) < gameManagerScript.Coin_Probability)
            {
                coins[i].SetActive(true);
            }
        }
    }

    private void setFlowerPlaces()
    {
        // Stacking every spike on the first one's rotation lets the enter tween fan them out from
        // a single angle.
        GameObject firstSpike = spikes[0];
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject spike = spikes[i];
            spike.transform.localRotation = firstSpike.transform.localRotation;
        }
    }

    private void setPoolManager()
    {
        if (poolManagerScript == null)
        {
            poolManagerScript = GameObject.FindGameObjectWithTag("PoolManager").GetComponent<ObstaclePoolManager>();
        }
    }

    public void setSpikes(GameManagerBuildBox.Obstacles index)
    {
        obstacleIndex = index;
        hideAllCoins();
        showAllSpkies();
        // The integer upper bound is exclusive, so this picks 10 or 11.
        int number = Random.Range(10, 12);
        hideLastCubes(number);
        setFlowerPlaces();
    }

    public void showAllSpkies()
    {
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject spike = spikes[i];
            spike.SetActive(true);
            spike.transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    private void Start()
    {
        // gameManagerScript and gameScorerScript must be set here before any trigger fires, since
        // the trigger handlers use them without the lazy lookup.
        gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
        gameScorerScript = GameObject.FindGameObjectWithTag("GameScorer").GetComponent<GameScorer>();
        setPoolManager();
    }

    private void Update()
    {
    }
}
