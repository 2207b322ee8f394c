/*
 * Lets the player drag the sponge with the pointer, like ShowerController does the shower; on
 * release it goes back to its start position. SpongeAim reads IsDragging and keeps OnPlayer and the
 * live bubble count, which BubbleSample lowers.
 */
using UnityEngine;

public class SpongeController : MonoBehaviour
{
    public static SpongeController Instance { get; set; }

    private Vector3 startPosition;
    private Vector3 offsetValue;
    private Vector3 positionOnScreen;

    public bool IsDragging { get; set; }
    public bool OnPlayer { get; set; }
    public int CurrentBubblesCount { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        startPosition = transform.position;
    }

    public void OnSpongeBeginDrag()
    {
        IsDragging = true;
        positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);
        offsetValue = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, positionOnScreen.z));
    }

    public void OnSpongeEndDrag()
    {
        IsDragging = false;
        transform.position = startPosition;
    }

    private void Update()
    {
        if (IsDragging)
        {
            Vector3 newPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, positionOnScreen.z);
            transform.position = Camera.main.ScreenToWorldPoint(newPosition) + offsetValue;
        }
    }
}
