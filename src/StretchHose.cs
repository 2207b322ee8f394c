/*
 * Keeps a hose object centered vertically between two anchor transforms. It stretches the hose's
 * local z scale as their vertical gap moves away from the distance measured at start.
 */
using UnityEngine;

// It is for scaled ShowerHose - WaterParticle animation
public class StretchHose : MonoBehaviour
{
    private float startSize;
    private float singleSize;
    private float dynamicSize;
    [SerializeField] private Transform downPosition;
    [SerializeField] private Transform upPosition;

    private void Start()
    {
        startSize = Vector3.Distance(upPosition.position, downPosition.position);
        // singleSize cancels out in Update, where the z scale works out to 1 + (gap - startSize) /
        // 12. Example: a gap 2.4 larger than at start gives 1.2.
        singleSize = startSize / 100;
    }

    private void Update()
    {
        transform.position = new Vector3(transform.position.x, 
            upPosition.position.y - (upPosition.position.y - downPosition.position.y) / 2, 
            transform.position.z);

        // Start measures the full distance between the anchors, while this measures only their y
        // gap.
        dynamicSize = Mathf.Abs(upPosition.position.y - downPosition.position.y);
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 
            1f + singleSize * ((dynamicSize - startSize) / singleSize)/12);
    }
}
