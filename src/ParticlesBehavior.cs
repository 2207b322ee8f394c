/*
 * Destroys its object once its particle system is no longer playing.
 */
using UnityEngine;

public class ParticlesBehavior : MonoBehaviour
{
    private void Update()
    {
        if (!GetComponent<ParticleSystem>().isPlaying)
        {
            Destroy(this.gameObject);
        }
    }
}
