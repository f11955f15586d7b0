/*
 * Passes an obstacle's configuration on to the specific controller on its child object.
 * ObstacleBuildBox calls setObstacleWithMovingState for enum values up to M_S_LOOP and
 * setObstacleWithMovingStateCategory for the mission obstacles after it; both store the value and
 * pick the child component by enum range or case.
 */
using UnityEngine;

public class ParentObstacleController : MonoBehaviour {

	/// <summary>
	/// Must carry the controller component that matches the obstacle this prefab is used for, or
	/// the GetComponent call finds nothing.
	/// </summary>
	public GameObject child;

	GameManagerBuildBox.Obstacles obstacleInd;

	public void setObstacleWithMovingState(GameManagerBuildBox.Obstacles obstacleIndex , GameManagerBuildBox.ObstaclesState movingState){

		obstacleInd = obstacleIndex;

		// Ranges are checked in order, so a value in C_SPIKES to Cube_Flower always reaches
		// SpikesController, and the C_LCUBE to C_CHECK range only stores the value on
		// CShapeController without further setup.
		if (obstacleIndex >= GameManagerBuildBox.Obstacles.C_SPIKES && obstacleIndex <= GameManagerBuildBox.Obstacles.Cube_Flower) {
			child.GetComponent<SpikesController> ().setSpikesWithMovingState (obstacleIndex, movingState);
		} else if (obstacleIndex >= GameManagerBuildBox.Obstacles.C_LCUBE && obstacleIndex <= GameManagerBuildBox.Obstacles.C_CHECK)  {
			child.GetComponent<CShapeController> ().obstacleIndex = obstacleIndex;
		} else if (obstacleIndex >= GameManagerBuildBox.Obstacles.M_SPIKES && obstacleIndex <= GameManagerBuildBox.Obstacles.M_S_LOOP) {
			Debug.Log ("setObstacle");
			child.GetComponent<MissionSpikesController> ().setSpikesWithMovingState (obstacleIndex, movingState);
		} else if(obstacleIndex == GameManagerBuildBox.Obstacles.Cube_Flower){
			child.GetComponent<CubeFlowerController> ().setSpikes(obstacleIndex);
		} 
	}

	/// <summary>
	/// Category, difficulty and direction come from the game manager when the slot is filled and
	/// are passed through unchanged.
	/// </summary>
	public void setObstacleWithMovingStateCategory(GameManagerBuildBox.Obstacles obstacleIndex , GameManagerBuildBox.ObstaclesState movingState, 
		MissionGenericController.MissionCategories category, MissionGenericController.MissionDifficulty difficulty,
	MissionGenericController.MissionDirection directionMoving1){

			obstacleInd = obstacleIndex;

		// Each mission obstacle goes to its own controller on child. Any other value only updates
		// obstacleInd.
		switch (obstacleIndex) {
		case GameManagerBuildBox.Obstacles.M_DRILL:
			child.GetComponent<MissionDrillController> ().setCategory (category, difficulty, movingState,directionMoving1);
			break;
		case GameManagerBuildBox.Obstacles.M_FAN:
			child.GetComponent<MissionFanController> ().setCategory (category, difficulty, movingState, directionMoving1);
			break;
		case GameManagerBuildBox.Obstacles.M_DOOR:
			child.GetComponent<MissionDoorController> ().setCategory (category, difficulty, movingState, directionMoving1);
			break;
		case GameManagerBuildBox.Obstacles.M_NET:
			child.GetComponent<MissionNetController> ().setCategory (category, difficulty, movingState, directionMoving1);
			break;
		case GameManagerBuildBox.Obstacles.M_RING:
			child.GetComponent<MissionRingController> ().setCategory (category, difficulty, movingState, directionMoving1);
			break;
		case GameManagerBuildBox.Obstacles.M_STRIPS:
			child.GetComponent<MissionStripsController> ().setCategory (category, difficulty, movingState, directionMoving1);
			break;

		}
	}

	// Use this for initialization
	void Start () {
			
	}

	// Update is called once per frame
	void Update () {

	}
}
