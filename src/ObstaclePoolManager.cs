/*
 * Keeps ten lists of pre-made, inactive obstacle instances, one per prefab kind, so track slots
 * can reuse them instead of creating new ones. Awake sizes each list from the game mode,
 * getObstacle hands out the first inactive instance for a 1-based pool number or creates a new
 * one, and saveGameObject puts a returned instance back on its list. Callers deactivate an
 * instance before saving it, because an active instance counts as in use.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclePoolManager : MonoBehaviour {

	private Transform parent;
	/// <summary>
	/// Indexed 0 to 9 in the order of getObstaclePrefab; outside callers pass pool numbers 1 to 10.
	/// </summary>
	private List<List<GameObject>> obstacles = new List<List<GameObject> >();


	void addObstacleOfIndexAndNum(int index, int count){

		List<GameObject> obstacleList1 = new List<GameObject>();
		GameObject obj = getObstaclePrefab(index);

		for (int i = 0; i < count; i++) {
			GameObject obstaclePrefab = Instantiate (obj);

			obstaclePrefab.transform.parent = parent;
			obstaclePrefab.SetActive (false);
			obstacleList1.Add (obstaclePrefab);
		}

		obstacles [index] = obstacleList1;
	}

	public void addObstacles(){

	}
	void Awake(){

		parent = transform;

		// One shared placeholder seeds every list; it is active, so getObstacle never hands it
		// out, and any list that gets a preload is replaced whole.
		GameObject emptyObject = new GameObject ();

		for (int i = 0; i < 10; i++) {
			List<GameObject> temp =  new List<GameObject>{ emptyObject };

			obstacles.Add (temp);
		}

		int[] obstacleCounts = getObstacleCounts ();

		for (int i = 0; i < 10; i++) {
			int count = obstacleCounts [i];

			if (count > 0) {
				// At most six instances per kind are made up front; getObstacle creates more on
				// demand.
				if (count > 6) {
					count = 6;
				}
				addObstacleOfIndexAndNum (i, count);
			}
		}
	}

	public GameObject getObstacle(int index){

		index--;

		List<GameObject> obstacleArray = new List<GameObject>();
		if (index < obstacles.Count) {
			obstacleArray = obstacles [index];
		}
		else {
			obstacles [index] = obstacleArray;
		}

		// Example: getObstacle(3) reads list 2; if all its instances are active, a new
		// CircularFans copy is created, added to that list and returned active.
		for (int i = 0; i < obstacleArray.Count; i++) {
			GameObject obstacle = obstacleArray [i];

			if (obstacle == null) {
				obstacleArray.Remove (obstacle);
			} else {
				if (!obstacle.activeSelf) {
					obstacle.SetActive (true);
					obstacle.transform.parent = parent;
					return obstacle;
				}
			}
		}

		GameObject newObj = getObstaclePrefab (index);
		GameObject obstacle1 = Instantiate (newObj);

		obstacle1.SetActive (true);
		obstacle1.transform.parent = parent;
		obstacleArray.Add (obstacle1);

		return obstacle1;
	}

	int[] getObstacleCounts(){

		// Normal mode preloads six each in lists 0 and 4. Mission mode preloads one finish object
		// in list 5 and, for each mission obstacle, adds numObstacles times (numTotalRepeat + 1);
		// for example 2 obstacles repeated once add 4 to that kind's list.
		if (PellalioGameState.Instance.getGameMode () == GameManagerBuildBox.GameMode.NORMAL) {

			int[] obstacleCounts = new int[10];
			obstacleCounts [0] = 6;
			obstacleCounts [4] = 6;
			return obstacleCounts;

		} else {

			PellalioMission mission = PellalioGameState.Instance.getCurrentMisssion ();

			int[] obstacleCounts = new int[10];
			obstacleCounts [5] = 1;

			for (int i = 0; i < mission.missionObstacles.Count; i++) {
				PellalioMission.MissionObstacle obst = mission.missionObstacles [i];

				int index = getPoolManagerIndex ((int)obst.obstacle);
				int count = obstacleCounts [index - 1];
				obstacleCounts [index - 1] = count + (obst.numObstacles * (mission.numTotalRepeat + 1));
			}

			return obstacleCounts;
		}
	}


	/// <summary>
	/// Takes a 0-based list index, not the 1-based pool number.
	/// </summary>
	GameObject getObstaclePrefab(int index){

		string prefabStr = string.Empty;

		switch (index) {
		case 0:
			prefabStr = "CircularLongCubesWithCoin";
			break;
		case 1:
			prefabStr = "Door";
			break;
		case 2:
			prefabStr = "CircularFans";
			break;
		case 3:
			prefabStr = "Net";
			break;
		case 4:
			prefabStr = "CShapeCheck";
			break;
		case 5:
			prefabStr = "Finished";
			break;
		case 6:
			prefabStr = "CircularSpikesOrdered";
			break;
		case 7:
			prefabStr = "Drill";
			break;
		case 8:
			prefabStr = "Ring";
			break;
		case 9:
			prefabStr = "Strips";
			break;
		default:
			break;
		}

		return Resources.Load ("ObstaclePrefabs/" + prefabStr) as GameObject;
	}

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

	/// <summary>
	/// This overload always files the object under list 0, the first pool kind.
	/// </summary>
	public void saveGameObject(GameObject gameObject){

		List<GameObject> tempArray = new List<GameObject> ();
		tempArray = obstacles [0];
		if (!tempArray.Contains(gameObject)) {
			tempArray.Add (gameObject);
		}
		Debug.Log ("obstaclesType 0 = " + tempArray.Count);
	}

	/// <summary>
	/// Takes a 1-based pool number; the Contains check keeps an instance returned twice from being
	/// listed twice.
	/// </summary>
	public void saveGameObject(GameObject gameObject,int index){


		List<GameObject> tempArray = new List<GameObject> ();
		tempArray = obstacles [index-1];
		if (!tempArray.Contains(gameObject)) {
			tempArray.Add (gameObject);
		}
		Debug.Log ("obstaclesType = " + tempArray.Count);
	}

	// Use this for initialization
	void Start () {
		addObstacles ();
	}

	// Update is called once per frame
	void Update () {

	}
}
