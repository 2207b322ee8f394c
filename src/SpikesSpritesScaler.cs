/*
 * Places the walls 1 unit and the spike groups 0.35 units outside the left and right edges the
 * camera shows, at y = 0, so the play area matches any screen aspect. The edges come from the
 * camera's orthographic bounds: height is twice the size, width is height times the aspect.
 */
using UnityEngine;

public class SpikesSpritesScaler : MonoBehaviour
{
    [SerializeField] Camera spikesCamera;
    [SerializeField] Transform leftWall, rightWall;
    [SerializeField] Transform leftSpikes, rightSpikes;

    void Start() {
        SetupSprites();
    }

    void SetupSprites() {
        leftWall.position = new Vector3(OrthographicBounds(spikesCamera).min.x - 1, 0, 0);
        rightWall.position = new Vector3(OrthographicBounds(spikesCamera).max.x + 1, 0, 0);

        leftSpikes.position = new Vector3(OrthographicBounds(spikesCamera).min.x - 0.35f, 0, 0);
        rightSpikes.position = new Vector3(OrthographicBounds(spikesCamera).max.x + 0.35f, 0, 0);
    }

    Bounds OrthographicBounds(Camera camera) {
        float screenAspect = (float)Screen.width / (float)Screen.height;
        float cameraHeight = camera.orthographicSize * 2;
        Bounds bounds = new Bounds(camera.transform.position, new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
        return bounds;
    }
}
