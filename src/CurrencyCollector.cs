using UnityEngine;

public class CurrencyCollector : MonoBehaviour
{
    public CurrencyCollector()
    {
    }

    /// <summary>
    /// Hides the parent rather than this collider, so the whole coin object disappears. The pooled
    /// particle plays at the player's pose before currency is added.
    /// </summary>
    private void OnTriggerEnter(Collider collision1)
    {
        if (collision1.gameObject.tag == "Player")
        {
            GameManagerBuildBox component = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
            GameObject obstacle = GameObject.FindGameObjectWithTag("ParticlePoolManager").GetComponent<ParticlePoolManager>().getObstacle(0);
            
            obstacle.transform.position = collision1.gameObject.transform.position;
            obstacle.transform.rotation = collision1.gameObject.transform.rotation;
            base.gameObject.transform.parent.gameObject.SetActive(false);
            obstacle.GetComponent<ParticleSystem>().Play();

            component.incrementCurrency();
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
