/*
 * Physics-driven player who runs sideways, jumps on tap and turns around on hitting a wall. Each
 * wall hit raises `onFlip`, which makes the next spike row, and then `onPointAdded`. Touching a
 * spike raises `onEndGame` once per run. `SpikesManager` events switch the Rigidbody on at start
 * and off with a position reset on restart.
 */
using UnityEngine;

public class SpikesPlayerController : MonoBehaviour
{
    public static SpikesPlayerController Instance { get; set; }

    public delegate void SpikesControllerSystem();
    public static event SpikesControllerSystem onPointAdded;
    public static event SpikesControllerSystem onEndGame;
    public static event SpikesControllerSystem onFlip;

    [SerializeField] float force;
    [SerializeField] float horizontalSpeed;

    Vector2 startPosition;
    Vector2 startScale;

    /// <summary>
    /// Horizontal speed kept here and reapplied on each flip, so its size grows by 0.1 per bounce.
    /// </summary>
    float currentSpeed;

    bool flipped;
    /// <summary>
    /// Guards against ending the game twice. It is set on start and cleared on the first spike hit.
    /// </summary>
    bool isMoving;

    void Awake() {
        Instance = this;
    }

    void Start() {
        SpikesManager.onStart += SpikesManager_onStart;
        SpikesManager.onRestart += ResetState;

        startPosition = transform.position;
        startScale = transform.localScale;
    }

    void OnDestroy() {
        SpikesManager.onStart -= SpikesManager_onStart;
        SpikesManager.onRestart -= ResetState;
    }

    void SpikesManager_onStart() {
        GetComponent<Rigidbody2D>().simulated = true;
        GetComponent<Rigidbody2D>().velocity = new Vector2(horizontalSpeed, GetComponent<Rigidbody2D>().velocity.y);
        // Read back from the body, so it equals `horizontalSpeed`.
        currentSpeed = GetComponent<Rigidbody2D>().velocity.x;
        isMoving = true;
    }

    void Flip() {
        onFlip();

        // Increases the magnitude before reversing it. For example, 3 becomes 3.1 and then -3.1.
        // On the next bounce, -3.1 becomes -3.2 and then 3.2.
        if(currentSpeed < 0) {
            currentSpeed -= 0.1f;
        }
        else {
            currentSpeed += 0.1f;
        }

        currentSpeed *= -1f;

        GetComponent<Rigidbody2D>().velocity = new Vector2(currentSpeed, GetComponent<Rigidbody2D>().velocity.y);

        // Negating the x scale mirrors the sprite to face the new direction.
        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);

        flipped = !flipped;

        onPointAdded();
    }

    public void Jump() {
        MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[1]);

        // Replaces the vertical velocity instead of adding to it, so every jump has the same
        // strength whatever the fall speed. The horizontal speed is kept.
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, force);
    }

    public void ResetState() {
        flipped = false;
        // Turning simulation off freezes the player at the start position until the next
        // `onStart`.
        GetComponent<Rigidbody2D>().simulated = false;
        GetComponent<Animator>().SetBool("dead", false);
        transform.position = startPosition;
        transform.localScale = startScale;
    }

    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "spike" && isMoving) {

            MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[2]);

            isMoving = false;
            GetComponent<Animator>().SetBool("dead", true);
            onEndGame();
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if(coll.gameObject.tag == "wall") {
            Flip();
        }
    }
}
