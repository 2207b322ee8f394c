/*
 * Lets the player drag the shower with the pointer and moves it back to its start position on
 * release. Drag begin and drag end are raised as static events that DropsSpawner listens to.
 * ShowerAim reads IsDragging to decide when to hit bubbles. The shower sound object is switched on
 * while dragging and off once the return finishes.
 */
using UnityEngine;

public class ShowerController : MonoBehaviour
{
    public static ShowerController Instance { get; set; }

    private Vector3 startPosition;
    private Vector3 offsetValue;
    private Vector3 positionOnScreen;

    private bool isDragging;
    public bool isReturning;
    [SerializeField] private float returningSpeed;

	[SerializeField] private GameObject showerSound;

    public bool isShowerInHand;
    public bool canLevelUp;

    public bool IsDragging { get => isDragging; set => isDragging = value; }

    public delegate void ShowerControllerSystem();
    public static event ShowerControllerSystem onDragBegin;
    public static event ShowerControllerSystem onDragEnd;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        startPosition = transform.position;
        isShowerInHand = true;
    }

    public void OnShowerBeginDrag()
    {
        isReturning = false;
        isDragging = true;
        // The shower's screen depth is kept so the pointer can be turned back into a world point
        // at the same distance from the camera.
        positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);
        // The offset keeps the grabbed point under the pointer instead of snapping the shower's
        // pivot to it.
        offsetValue = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, positionOnScreen.z));
        // The event is raised with no null check, so at least one listener must be subscribed
        // before a drag starts.
        onDragBegin();
        isShowerInHand = true;
    }

    public void OnShowerEndDrag()
    {
        isDragging = false;
        isReturning = true;
        onDragEnd();
        isShowerInHand = false;
    }

    private void Update()
    {
        if (isDragging)
        {
            Vector3 newPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, positionOnScreen.z);
            Vector3 position = Camera.main.ScreenToWorldPoint(newPosition) + offsetValue;
            transform.position = position;
			showerSound.SetActive(true);
		}
        
        if (isReturning)
        {
            // MoveTowards never overshoots and covers at most returningSpeed units per second.
            transform.position = Vector3.MoveTowards(transform.position, startPosition, 
                Time.deltaTime * returningSpeed);

            // Within 0.1 units the return counts as done. The shower stays where it is rather than
            // snapping onto startPosition.
            if (Vector3.Distance(transform.position, startPosition) <= 0.1f)
            {
                isReturning = false;
				showerSound.SetActive(false);
			}
        }
    }
}
