/*
 * Spins the object about its own position on the Z axis at speed degrees per second; 80 gives a
 * full turn every 4.5 seconds.
 */
using UnityEngine;

public class RotateLight : MonoBehaviour {

    public float speed = 80; //  速度

    void Update()
    {
        transform.RotateAround(transform.position, Vector3.forward, speed * Time.deltaTime);
    }
}
