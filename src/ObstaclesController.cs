/*
 * Builds a ring of obstacle slots spaced evenly along local z and recycles them as the player
 * advances. Start creates obstacleNums trigger boxes, each running ObstacleBuildBox and filled at
 * once; resetObstacleInLast moves a passed slot one spacing beyond its predecessor in the list,
 * wrapping from the first slot to the last. Example with five slots 10 apart at z 0 to 40: slot 0
 * moves to 50, then slot 1 follows to 60.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclesController : MonoBehaviour {
	public int obstacleNums;
	public GameObject mainObstaclePrefab;
	public GameManagerBuildBox GameManager;

	private GameObject playerCollideObject;

	private List<GameObject> obstacles = new List<GameObject>();

	void addObstacles(){

		for (int i = 0; i < obstacleNums; i++) {
			GameObject instance = new GameObject("ObstacleBuildBox"+i);
			instance.transform.SetParent (this.transform);
			instance.layer = 17;
			instance.transform.localScale = Vector3.one;
			instance.transform.localPosition = new Vector3 (0, 0, i*GameManager.Platform_ObstacleDistance);
			instance.AddComponent<ObstacleBuildBox> ();
			instance.AddComponent<Rigidbody> ().useGravity = false;
			instance.GetComponent<Rigidbody> ().collisionDetectionMode = CollisionDetectionMode.Continuous;
			instance.AddComponent<BoxCollider> ().isTrigger = true;
			instance.GetComponent<BoxCollider> ().size = new Vector3 (100, 100, 100);
			instance.GetComponent<ObstacleBuildBox> ().setObstacle();

			obstacles.Add (instance);
		}
	}
	/// <summary>
	/// Clears the obstacles of the slot recorded by playerDeathWithObject and of the next slot in
	/// the list, wrapping from the last slot to the first.
	/// </summary>
	public void hideOneMoreLifeStarObstacles(){
		if (playerCollideObject != null) {
			int itemIndex = obstacles.IndexOf (playerCollideObject);
			GameObject deadObj = playerCollideObject;

			int resetIndex = itemIndex+1;
			if (itemIndex == obstacles.Count - 1) {
				resetIndex = 0;
			}

			GameObject triggerObj = obstacles [resetIndex];

			deadObj.GetComponent<ObstacleBuildBox>().hideAllChildren();
			triggerObj.GetComponent<ObstacleBuildBox>().hideAllChildren();

		}
	}
	public void playerDeathWithObject(GameObject obj){
		playerCollideObject = obj;
	}

	public void resetObstacleInLast(GameObject stripObj){
		
		int index = obstacles.IndexOf (stripObj);
		int newIndex = index - 1;
		if (index == 0) {
			newIndex = obstacles.Count-1;
		}

		GameObject lastObject = obstacles [newIndex];
		stripObj.transform.localPosition = new Vector3 (0, 0, lastObject.transform.localPosition.z + GameManager.Platform_ObstacleDistance);
	}

	// Use this for initialization
	void Start () {

		// In mission mode the whole ring starts 120 units further along z.
		if (GameManager.gameMode == GameManagerBuildBox.GameMode.MISSION) {
			transform.localPosition = new Vector3 (0,0,120f);
		}

		addObstacles ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
