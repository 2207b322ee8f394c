/*
 * Hides this road piece once it drops 30 units below the build height.
 */
using UnityEngine;

public class AutoRoadDestroyer : MonoBehaviour
{
    private void Update()
    {
        if(transform.position.y <= KongMapManager.Instance.CurrentHeight - 30)
        {
            gameObject.SetActive(false);
        }
    }
}
