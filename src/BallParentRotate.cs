/*
 * Spins this object about its local up axis by rotateSpeed every frame.
 */
using UnityEngine;

public class BallParentRotate : MonoBehaviour {
    public float rotateSpeed;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Rotate(Vector3.up, rotateSpeed);
    }
}
