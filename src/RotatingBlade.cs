/*
 * Spins the object about z at 600 degrees per second. A negative angle turns it clockwise.
 */
using UnityEngine;

public class RotatingBlade : MonoBehaviour
{
    [SerializeField] bool clockwise;

    void Update() {
        if(clockwise) {
            transform.Rotate(Vector3.forward * -600f * Time.deltaTime);
        }
        else {
            transform.Rotate(Vector3.forward * 600f * Time.deltaTime);
        }
    }
}
