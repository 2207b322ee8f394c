/*
 * Sizes the Kong scene to the screen and moves the camera with the Kong. Start places the side
 * borders on the camera's edges, derives a scale and a scaled height, then has the map manager
 * read them, so these values must be set first. Update lifts the camera while the Kong climbs
 * freely and lowers it when an anchored Kong nears the bottom edge. It also asks for a new road
 * near the top and shakes the camera after the Kong is destroyed.
 */
using UnityEngine;

public class KongCameraFollow : MonoBehaviour
{
    private const float shakeAmount = 0.1f;
    private float shakeTimer = 0.5f;
    private const float defaultWidth = 5.6967f;

    public static KongCameraFollow Instance { get; set; }


    private float verticalExtent;
    private float minimumY;

    private float scaleFactor;
    private float cameraHeight;

    [SerializeField] private Transform kong;
    [SerializeField] private Transform borders;
    [SerializeField] private Transform leftBorder;
    [SerializeField] private Transform rightBorder;

    private bool shaking;

    private Vector3 preShakePosition;

    public float ScaleFactor => scaleFactor; 
    public float CameraHeight => cameraHeight; 

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        KongPlayerController.Instance.onDestroy += onKongDestroy;
        SetupScales();
    }

    private void SetupScales()
    {
        leftBorder.position = new Vector3(OrthographicBounds(GetComponent<Camera>()).min.x, 0f, 0f);
        rightBorder.position = new Vector3(OrthographicBounds(GetComponent<Camera>()).max.x, 0f, 0f);

        // Example: orthographic size 5 on a 1080 by 1920 screen gives bounds 5.625 wide and 10
        // high, a scale of about 0.987 and a camera height of about 9.87.
        scaleFactor = OrthographicBounds(GetComponent<Camera>()).size.x / defaultWidth;

        cameraHeight = OrthographicBounds(GetComponent<Camera>()).size.y * scaleFactor;

        KongMapManager.Instance.SetupValues();
    }

    private void onKongDestroy()
    {
        preShakePosition = transform.position;
        shaking = true;
    }

    private Bounds OrthographicBounds(Camera camera)
    {
        float screenAspect = (float)Screen.width / (float)Screen.height;
        float cameraHeight = camera.orthographicSize * 2;

        Bounds bounds = new Bounds(
            camera.transform.position,
            new Vector3(cameraHeight * screenAspect, cameraHeight, 0));

        return bounds;
    }


    private void Update()
    {
        if(kong.transform.position.y > transform.position.y - 2 && !shaking && !KongPlayerController.Instance.HasAnchor && KongPlayerController.Instance.IsLower)
        {
            transform.position = new Vector3(transform.position.x, kong.position.y + 2, transform.position.z);
            borders.position = new Vector3(transform.position.x, transform.position.y - 1, 0);
        }

        if (transform.position.y >= KongMapManager.Instance.CurrentHeight - 2 && !shaking)
        {
            KongMapManager.Instance.InstantiateNewRoad();
        }


        if(KongPlayerController.Instance.HasAnchor && !shaking)
        {
            if (kong.position.y <= OrthographicBounds(gameObject.GetComponent<Camera>()).min.y + 0.5f)
            {
                // The camera drops by the Kong's distance to the bottom edge, so a Kong 0.3 above
                // that edge ends up 0.6 above the new edge.
                transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Abs(OrthographicBounds(gameObject.GetComponent<Camera>()).min.y - kong.position.y), transform.position.z);
                borders.position = new Vector3(transform.position.x, transform.position.y - 1, 0);
            }
        }

        if(shaking)
        {
            Vector2 shakeTheScreen = Random.insideUnitCircle * shakeAmount;

            transform.position = new Vector3(transform.position.x + shakeTheScreen.x, transform.position.y + shakeTheScreen.y, transform.position.z);

            shakeTimer -= Time.deltaTime;


            // Once the timer runs out, each frame's offset is undone right away, so the camera
            // rests at its pre-shake spot.
            if (shakeTimer <= 0)
            {
                transform.position = preShakePosition;
            }
        }

    }
}
