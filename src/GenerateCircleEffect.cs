/*
 * When the player enters a RingTrigger, the ring's particle system is stopped and replayed so the
 * effect restarts.
 */
using System.Collections.Generic;
using UnityEngine;

public class GenerateCircleEffect: MonoBehaviour {

    public List<Transform> rings;
    public Transform ring;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("RingTrigger"))
        {
            ring.GetComponent<ParticleSystem>().Stop();
            ring.GetComponent<ParticleSystem>().Play();
        }
    }
}
