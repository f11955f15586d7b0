using UnityEngine;

public class PlayerMoveForword : MonoBehaviour {
	public GameManagerBuildBox GameManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves playerSpeed units along z every frame until the state is GAME_OVER.
		if (GameManager.gameState != GameManagerBuildBox.GameState.GAME_OVER) {
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + GameManager.playerSpeed);
			
		}
	}
}
