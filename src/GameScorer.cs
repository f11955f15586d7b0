using UnityEngine;

/// <summary>
/// Rides with the player and counts the obstacle slots it reaches.
/// </summary>
public class GameScorer : MonoBehaviour
{
    public int score = 0;
    public GameManagerBuildBox GameManager;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<ObstacleBuildBox>() != null)
        {
            score++;
            GameManager.incrementScore();
        }
    }
}
