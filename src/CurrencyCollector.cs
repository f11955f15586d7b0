/*
 * On contact with the Player tag, it plays a pooled particle at the player's pose, deactivates the
 * parent pickup and adds one to the manager's currency.
 */
using UnityEngine;

public class CurrencyCollector : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManagerBuildBox gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
            GameObject particle = GameObject.FindGameObjectWithTag("ParticlePoolManager").GetComponent<ParticlePoolManager>().getObstacle(0);
            
            particle.transform.position = other.transform.position;
            particle.transform.rotation = other.transform.rotation;
            // Deactivating the parent hides the whole pickup, not only this collider, so it cannot
            // be collected twice.
            transform.parent.gameObject.SetActive(false);
            particle.GetComponent<ParticleSystem>().Play();

            gameManager.incrementCurrency();
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
