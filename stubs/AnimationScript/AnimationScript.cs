// Stand-in for the AnimationScript asset: while isAnimated it rotates by rotationAngle degrees
// per second; while isScaling it scales between minScale and maxScale at scaleSpeed per second.
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
    public bool isAnimated;
    public Vector3 rotationAngle;
    public bool isScaling;
    public float scaleSpeed = 1f;
    public float minScale = 1f;
    public float maxScale = 1f;
    int scaleDirection = 1;

    void Update()
    {
        if (isAnimated) transform.Rotate(rotationAngle * Time.deltaTime);
        if (isScaling)
        {
            float s = transform.localScale.x + scaleDirection * scaleSpeed * Time.deltaTime;
            if (s >= maxScale) { s = maxScale; scaleDirection = -1; }
            if (s <= minScale) { s = minScale; scaleDirection = 1; }
            transform.localScale = Vector3.one * s;
        }
    }
}
