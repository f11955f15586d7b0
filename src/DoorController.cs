/*
 * Grows the child doors of this object, or the matching coins under allCoins, when a player's
 * front enters the trigger, and shrinks them back to zero when the player's center leaves. Awake
 * collects doors and coins in child order, and Start finds the game manager, scorer and pool
 * manager by tag. The trigger callbacks read game state and score from those objects. Doors and
 * coins pair by index, so a coin animates only when the door at its index is inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class DoorController : MonoBehaviour
{
    private List<GameObject> doors = new List<GameObject>();
    private List<GameObject> coins = new List<GameObject>();
    private GameManagerBuildBox gameManagerScript;
    private GameScorer gameScorerScript;
    private ObstaclePoolManager poolManagerScript;
    public GameObject allCoins;
    public float coinScale = 0.3f;
    public float doorScale = 0.5f;


    private void Awake()
    {
        pickAllDoors();
        pickAllCoins();
    }

    public void hideAllDoors()
    {
        for (int i = 0; i < doors.Count; i++)
        {
            var door = doors[i];
            door.SetActive(false);
            // A zero scale means a door that is shown again starts invisible and only appears once
            // the trigger tween grows it.
            door.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // This relies on Start having set gameManagerScript before any trigger fires.
        if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER)
        {
            // At a score of zero nothing grows, even though the player enters.
            if (gameScorerScript.score > 0)
            {
                if (other.gameObject.tag == "PlayerFront")
                {
                    for (int i = 0; i < doors.Count; i++)
                    {
                        var door = doors[i];
                        // Needs allCoins to have at least as many children as this object has
                        // doors, or indexing throws.
                        var coin = coins[i];

                        if (door.activeSelf)
                        {
                            iTween.ScaleTo(door,
                                iTween.Hash("x", doorScale, "y", doorScale, "z", doorScale, "time", 0.6f));
                        }
                        else if (coin.activeSelf)
                        {
                            // The coin's z target is doubled: with coinScale 0.3 it tweens to
                            // (0.3, 0.3, 0.6) over 0.6 seconds.
                            iTween.ScaleTo(coin,
                                iTween.Hash("x", coinScale, "y", coinScale, "z", coinScale * 2, "time", 0.6f));
                        }
                    }
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER)
        {
            // Exit uses a different tag from enter and skips the score check, so objects shrink
            // even at zero score.
            if (other.gameObject.tag == "PlayerCenter")
            {
                for (int i = 0; i < doors.Count; i++)
                {
                    var door = doors[i];
                    var coin = coins[i];

                    if (door.activeSelf)
                    {
                        iTween.ScaleTo(door, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.6f));
                    }

                    else if (coin.activeSelf)

                    {
                        iTween.ScaleTo(coin, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.6f));
                    }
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

    private void pickAllDoors()
    {
        doors = new List<GameObject>();
        foreach (Transform child in transform)
        {
            doors.Add(child.gameObject);
        }
    }

    public void setDoors(GameManagerBuildBox.Obstacles index)
    {
        showAllDoors();

        // Needs at least three doors: all are shown at zero scale, then indices 0 and 2 are turned
        // off, leaving the rest for the trigger to grow.
        var index1 = Random.Range(0, 4);
        doors[0].SetActive(false);
        doors[2].SetActive(false);
    }

    private void setGameManager()
    {
        // Both references resolve together, guarded only by gameManagerScript, so the tag lookups
        // run once.
        if (gameManagerScript == null)
        {
            var gameManager = GameObject.FindGameObjectWithTag("GameManager");
            gameManagerScript = gameManager.GetComponent<GameManagerBuildBox>();

            var gameScorer = GameObject.FindGameObjectWithTag("GameScorer");
            gameScorerScript = gameScorer.GetComponent<GameScorer>();
        }
    }


    private void setPoolManager()
    {
        if (poolManagerScript == null)
        {
            var poolManager = GameObject.FindGameObjectWithTag("PoolManager");
            poolManagerScript = poolManager.GetComponent<ObstaclePoolManager>();
        }
    }

    public void showAllDoors()
    {
        for (int i = 0; i < doors.Count; i++)
        {
            var door = doors[i];
            door.SetActive(true);
            door.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    private void Start()
    {
        setGameManager();
        setPoolManager();
    }

    private void Update()
    {
    }
}
