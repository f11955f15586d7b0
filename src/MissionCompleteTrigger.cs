/*
 * Waits 0.6 seconds after a Player-tagged collider enters this trigger outside game over, then
 * loads the mission scene through ScenePlayer.
 */
using UnityEngine;

public class MissionCompleteTrigger : MonoBehaviour {
	private GameManagerBuildBox gameManagerScript;



	// Use this for initialization
	void Start () {
		setGameManager ();
	}

	void Update() {
		// Retries the tag lookup every frame until the manager reference is set.
		setGameManager ();

	}

	private void OnTriggerEnter(Collider other)
	{
		if (gameManagerScript != null
			&& gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER
			&& other.transform.CompareTag("Player"))
		{
			Invoke ("CompleteToMissionScene", 0.6f);
		}

	}

	void setGameManager(){
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();
		}
	}

	private void CompleteToMissionScene()
	{
		ScenePlayer.sceneMissionGame();
	}

}
