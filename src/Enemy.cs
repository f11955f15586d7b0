using UnityEngine;

/// <summary>
/// A deadly part of an obstacle: while enabled, touching the player ends the run.
/// </summary>
public class Enemy : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Trigger messages reach disabled scripts too, so the switch is checked here.
        if (!enabled || !other.CompareTag("Player"))
            return;

        GameManagerBuildBox gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
        ObstaclesController obstaclesController = GameObject.FindGameObjectWithTag("ObstacleController").GetComponent<ObstaclesController>();

        // The slot this obstacle sits in is cleared if the player takes the second chance.
        Transform slot = transform;
        while (slot != null && slot.GetComponent<ObstacleBuildBox>() == null)
            slot = slot.parent;
        if (slot != null)
            obstaclesController.playerDeathWithObject(slot.gameObject);

        gameManager.gameOver();

        // startOneMoreLife shows the player again.
        if (gameManager.gameState == GameManagerBuildBox.GameState.GAME_OVER)
            other.gameObject.SetActive(false);
    }
}
