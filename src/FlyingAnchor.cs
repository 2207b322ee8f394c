/*
 * Drifts an object around where it started at one unit per second. It moves toward random points
 * within one unit of that spot and picks a new one once it is within 0.05.
 */
using UnityEngine;

public class FlyingAnchor : MonoBehaviour
{
    public Vector2 startPosition;
    private Vector2 target;

    private void Start()
    {
        startPosition = transform.position;
        target = GetRandomTarget();
    }

    private void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime);

        if(Vector2.Distance(transform.position, target) <= 0.05f)
        {
            target = GetRandomTarget();
        }
    }

    private Vector2 GetRandomTarget() => Random.insideUnitCircle + startPosition;
}
