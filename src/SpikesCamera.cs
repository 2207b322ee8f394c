/*
 * Computes the world rectangle an orthographic camera shows. Its height is twice
 * `orthographicSize` and its width is that height times the screen aspect. With size 5 on a 16:9
 * screen, the rectangle is 10 high and about 17.8 wide.
 */
using UnityEngine;

public class SpikesCamera : MonoBehaviour
{
    Bounds OrthographicBounds(Camera camera) {
        float screenAspect = (float)Screen.width / (float)Screen.height;
        float cameraHeight = camera.orthographicSize * 2;
        Bounds bounds = new Bounds(camera.transform.position, new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
        return bounds;
    }
}
