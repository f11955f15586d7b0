/*
 * Ends the game immediately when this object touches a YouDead-tagged collider.
 */
using UnityEngine;

public class PlayerDead : MonoBehaviour {
	public GameManagerBuildBox gameManagerBuildBox;

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("YouDead"))
		{
			
			gameManagerBuildBox.CompleteGameOver(0f);
		}
	}

		

}
