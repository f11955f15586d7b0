/*
 * Owns one slot on the obstacle track: it borrows an obstacle from the pool, places and parents it
 * at its own position, configures it, and later gives it back when the slot is reused. When a
 * GarbageCollector-tagged collider enters the slot's trigger outside a completed mission,
 * setObstacle swaps in the next obstacle from the game manager and the controller moves the slot
 * to the far end of the track. Pool numbers start at 1, and poolManagerIndex remembers which pool
 * the current child came from so hideAllChildren can return it there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleBuildBox : MonoBehaviour {
	//Player
	private GameObject PlayerObj;
	//Gamemanager
	private GameObject GameManager;
	private GameManagerBuildBox gameManagerScript;
	//PoolManager
	private GameObject poolMangerObj;
	private ObstaclePoolManager poolManagerScript;
	//GameScorer
	private GameObject gameScorerObj;
	private GameScorer gameScorerScript;

	//Obstacles
	private List<GameObject> obstaclesChilds = new List<GameObject>();

	private ObstaclesController obstacleController;

	int currentIndex;
	int previousIndex;
	bool isChanged;

	/// <summary>
	/// 1-based pool number of the last obstacle taken by setObstacle; hideAllChildren returns every
	/// child to this pool.
	/// </summary>
	int poolManagerIndex;

	void addCoin(int directionSkip){

		List<int> dirs = new List<int> ();

		for (int i = 0; i < 4; i++) {
			if (i != directionSkip) {
				dirs.Add (i);
			}
		}

		int dir = dirs [Random.Range (0, 3)];

		GameObject coin = poolManagerScript.getObstacle (0);

		coin.transform.position = transform.position;
		coin.transform.rotation = transform.rotation;
		coin.transform.parent = gameObject.transform;

	}

	void DeleteAllChildren(GameObject parentGO)
	{
		foreach (Transform child in parentGO.transform) {
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Maps an obstacle enum value to its 1-based pool number: the C_SPIKES to Cube_Flower range
	/// shares pool 1, the next ranges share pools 5, 6 and 7, other values are matched one by one,
	/// and anything unmatched is returned unchanged. Example: M_FAN gives 3, which the pool turns
	/// into list 2.
	/// </summary>
	int getPoolManagerIndex(int index){

		GameManagerBuildBox.Obstacles obs = (GameManagerBuildBox.Obstacles)index;

		if (obs >= GameManagerBuildBox.Obstacles.C_SPIKES && obs <= GameManagerBuildBox.Obstacles.Cube_Flower) {
			return 1;
		} else if (obs > GameManagerBuildBox.Obstacles.Cube_Flower && obs <= GameManagerBuildBox.Obstacles.C_CHECK)  {
			return 5;
		} else if (obs > GameManagerBuildBox.Obstacles.C_CHECK && obs <= GameManagerBuildBox.Obstacles.M_FINISH) {
			return 6;
		} else if (obs > GameManagerBuildBox.Obstacles.M_FINISH && obs <= GameManagerBuildBox.Obstacles.M_S_LOOP) {
			return 7;
		} else {
			switch (obs) {
			case GameManagerBuildBox.Obstacles.M_DRILL:
				return 8;
			case GameManagerBuildBox.Obstacles.M_FAN:
				return 3;
			case GameManagerBuildBox.Obstacles.M_DOOR:
				return 2;
			case GameManagerBuildBox.Obstacles.M_NET:
				return 4;
			case GameManagerBuildBox.Obstacles.M_RING:
				return 9; 
			case GameManagerBuildBox.Obstacles.M_STRIPS:
				return 10;
			case GameManagerBuildBox.Obstacles.M_FINISH:
				return 6;
			default:
				break;
			}
		}

		return index;
	}

	public void hideAllChildren(){

		for (int i = 0; i < obstaclesChilds.Count; i++) {
			GameObject obstacle = obstaclesChilds[i];

			obstacle.SetActive (false);
			// Reparenting to the pool object before saving stops the obstacle from moving along
			// with this slot when the slot is repositioned.
			obstacle.transform.parent = poolMangerObj.transform;
			poolManagerScript.saveGameObject (obstacle,poolManagerIndex);

		}

		obstaclesChilds.Clear ();
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "GarbageCollector" && 
			gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED) {
			setObstacle ();
			obstacleController.resetObstacleInLast (gameObject);
		}
	}

	public void setObstacle(){

		// Start is called directly because ObstaclesController invokes setObstacle right after
		// AddComponent, before Unity has run Start, so the manager and pool references would
		// otherwise be unset.
		Start ();

		hideAllChildren();

		int index = gameManagerScript.getObstacleNumber ();

		// Empty and the values above it leave this slot without an obstacle.
		if (index < (int)GameManagerBuildBox.Obstacles.Empty) {
			poolManagerIndex = getPoolManagerIndex(index);

			GameObject obstacle = poolManagerScript.getObstacle (poolManagerIndex);

			obstacle.transform.position = transform.position;
			obstacle.transform.rotation = transform.rotation;
			obstacle.transform.parent = gameObject.transform;

			GameManagerBuildBox.Obstacles obstacleIndex = (GameManagerBuildBox.Obstacles)index;
			GameManagerBuildBox.ObstaclesState movingState = gameManagerScript.getObstacleMovingState();

			// Values up to M_S_LOOP need only a moving state; values after it up to M_STRIPS also
			// take mission category, difficulty and direction, and any later value below Empty is
			// placed without setup.
			if (obstacleIndex <= GameManagerBuildBox.Obstacles.M_S_LOOP) {
				obstacle.GetComponent<ParentObstacleController>().setObstacleWithMovingState(obstacleIndex, movingState);
			} else if (obstacleIndex <= GameManagerBuildBox.Obstacles.M_STRIPS) {
				MissionGenericController.MissionCategories category = gameManagerScript.getObstacleCategory();
				MissionGenericController.MissionDifficulty diff = gameManagerScript.getObstacleDifficulty();
				MissionGenericController.MissionDirection directionMove = gameManagerScript.getObstacleDirectionMove();

				obstacle.GetComponent<ParentObstacleController>().setObstacleWithMovingStateCategory(obstacleIndex, movingState, category, diff, directionMove);
			}

			obstaclesChilds.Add (obstacle);
		}
	}
	// Use this for initialization
	void Start () {
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
		gameManagerScript = GameManager.GetComponent<GameManagerBuildBox>();

		poolMangerObj = GameObject.FindGameObjectWithTag ("PoolManager");
		poolManagerScript = poolMangerObj.GetComponent<ObstaclePoolManager>();

		gameScorerObj = GameObject.FindGameObjectWithTag ("GameScorer");
		gameScorerScript = gameScorerObj.GetComponent<GameScorer>();

		obstacleController = GameObject.FindGameObjectWithTag ("ObstacleController").GetComponent<ObstaclesController>();
	}

	// Update is called once per frame
	void Update () {

	}
}
