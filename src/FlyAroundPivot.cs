/*
 * Keeps the object orbiting center. Each late update it snaps to orbitDistance from center, sets
 * its height to rotateHeight, then turns about the vertical axis.
 */
using UnityEngine;

public class FlyAroundPivot : MonoBehaviour
{
    public Transform center;

    public float rotateHeight;
    
    Vector3 pivot;

    public float orbitDistance = 120F;

    public float orbitDegreesPerSec = 30.0F;

    void Start()
    {
        pivot = center.transform.position;
    }

    void LateUpdate()
    {
        Orbit();
    }

    void Orbit()
    {
        transform.position = center.position + (transform.position - center.position).normalized * orbitDistance;
        transform.position = new Vector3(transform.position.x, rotateHeight, transform.position.z);
        // At 30 degrees per second and 60 fps this is half a degree per frame.
        transform.RotateAround(center.position, Vector3.up, orbitDegreesPerSec * Time.deltaTime);
    }
}
