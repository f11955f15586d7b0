/*
 * Turns the laser object on when a PlayerFront-tagged collider enters this trigger, as long as the
 * game is not over and the score is above zero. It turns the laser off when a PlayerCenter-tagged
 * collider leaves, unless the game is over. Start hides the laser and looks up the game manager
 * and scorer by tag, and both trigger handlers read those references.
 */
using UnityEngine;
using DG.Tweening;

public class LaserController : MonoBehaviour {
	private GameManagerBuildBox gameManagerScript;
	private GameScorer gameScorerScript;
	private ObstaclePoolManager poolManagerScript;

	public GameObject laser;

	public float coinScale = 0.3f;
	public float fanScale = 0.5f;

	private void OnTriggerEnter(Collider other) {
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER 
			&& gameScorerScript.score > 0) {

			if (other.gameObject.tag == "PlayerFront") {

				laser.SetActive (true);

			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER
			&& other.gameObject.tag == "PlayerCenter")
		{
			laser.SetActive (false);
		}
	}

	void setGameManager(){
		// Both references are filled together, so checking only the manager is enough.
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();
			gameScorerScript = GameObject.FindGameObjectWithTag ("GameScorer").GetComponent<GameScorer> ();
		}
	}

	// Use this for initialization
	void Start () {
		laser.SetActive (false);

		setGameManager ();

	}

	void startMove() {
		this.GetComponent<AnimationScript> ().isAnimated = true;
	}

	void stopMove(){
		this.GetComponent<AnimationScript> ().isAnimated = false;
	}

	// Update is called once per frame
	void Update () {

	}
}
