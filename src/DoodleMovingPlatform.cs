/*
 * Slides a platform back and forth between the camera's left and right bounds, each inset by 0.6,
 * at one unit per second.
 */
using UnityEngine;

public class DoodleMovingPlatform : MonoBehaviour
{
    private Vector2 target;
    private bool flip;



    private void Start()
    {
        // A platform spawned at x 0 or to the right of it heads left first; flip then makes its
        // next target the right edge.
        flip = transform.position.x >= 0 ? true : false;

        target = transform.position.x >= 0 ? new Vector2(DoodleCameraController.Instance.CameraLeftBound + 0.6f, transform.position.y) : new Vector2(DoodleCameraController.Instance.CameraRightBound - 0.6f, transform.position.y);
    }

    private void Update() 
    {
        transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime);

        if (Vector2.Distance(transform.position, target) <= 0.1f)
        {
            target = flip ? new Vector2(DoodleCameraController.Instance.CameraRightBound - 0.6f, transform.position.y) : new Vector2(DoodleCameraController.Instance.CameraLeftBound + 0.6f, transform.position.y);
            flip = !flip;
        }

    }
}
