/*
 * Destroys a water drop once it enters a trigger tagged Destroyer.
 */
using UnityEngine;

public class DropUnit : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Destroyer")
            Destroy(gameObject);
    }
}
