using UnityEngine;

/// <summary>
/// One tube segment. When the garbage collector behind the player reaches it, the segment is moved
/// to the far end of the tube.
/// </summary>
public class VortexTube : MonoBehaviour
{
    public int tubeTag;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("GarbageCollector"))
        {
            TubeController tubeController = GameObject.FindGameObjectWithTag("TubeController").GetComponent<TubeController>();
            // The segment is the direct child of the tube controller that holds this script.
            Transform segment = transform;
            while (segment.parent != null && segment.parent != tubeController.transform)
                segment = segment.parent;
            tubeController.resetObstacleInLast(segment.gameObject);
        }
    }
}
