/*
 * Controls the Doodle jumper through its Rigidbody2D. FixedUpdate bounces it whenever it lands
 * while falling, and Update pushes it sideways from keyboard and tilt input and wraps it across
 * the screen edges. Triggers handle boost platforms and coins. Animation and sound on normal
 * bounces wait for the static gameStarted flag, which Start clears and the tap hint sets.
 */
using UnityEngine;

public class DoodlePlayerController : MonoBehaviour
{
    private const int voiceChance = 40;

    public static bool gameStarted = false;

    private Rigidbody2D playerRigidbody;
    private float velocityY;

    [SerializeField] private float speedX;
    [SerializeField] private float jumpHeight;
    [SerializeField] private float boostHeight;

    [SerializeField] private Transform groundChecker;
    [SerializeField] private LayerMask groundLayer;

    [SerializeField] private bool grounded;
    private float groundRadius = 0.2f;

    private void Start()
    {
        gameStarted = false;
        playerRigidbody = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        grounded = Physics2D.OverlapCircle(groundChecker.position, groundRadius, groundLayer);

        velocityY = playerRigidbody.velocity.y;

        if (grounded)
        {
           
            // Bouncing only when not rising stops a platform from relaunching the player as it
            // passes upward. Zeroing velocity first makes each bounce the same height however fast
            // the player fell.
            if(velocityY <= 0)
            {
                playerRigidbody.velocity = new Vector2(0, 0);
                playerRigidbody.AddForce(new Vector2(0, jumpHeight));

                if (gameStarted)
                {
                    GetComponent<Animator>().SetBool("jump", true);
                    JumpSound();
                }
            }
            
        }
    }

    private void Update() 
    {
        SetSpeed();
        UpdateXPosition();
    }

    private void JumpSound()
    {
        // A range of 0 to 100 gives 101 values, so 41 of them pass the 40 check; the clip index is
        // 1, 2 or 3.
        int chance = Random.Range(0, 101);
        if (chance <= voiceChance)
            MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[Random.Range(1, 4)]);
    }

    private void SetSpeed()
    {
        float targetForce = Input.GetAxisRaw("Horizontal") * speedX;
        playerRigidbody.AddForce(new Vector2(targetForce, 0));
        playerRigidbody.AddForce(new Vector2(Input.acceleration.x * speedX, 0));
    }

    private void UpdateXPosition()
    {
        // After a wrap the second check sees the new x sitting on the bound itself, so with bounds
        // at -2.8 and 2.8 an x of -2.9 moves to 2.8 and stays there.
        Vector3 position = transform.position;

        if (transform.position.x < DoodleCameraController.Instance.CameraLeftBound)
        {
            transform.position = new Vector3(DoodleCameraController.Instance.CameraRightBound, position.y, position.z);
        }

        if(transform.position.x > DoodleCameraController.Instance.CameraRightBound)
        {
            transform.position = new Vector3(DoodleCameraController.Instance.CameraLeftBound, position.y, position.z);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // velocityY comes from the last FixedUpdate, so boosts only fire while falling; the boost
        // platform's parent animator plays its shoot state.
        if(other.tag == "BoostPlatform" && velocityY <= 0)
        {
            playerRigidbody.velocity = new Vector2(0, 0);
            playerRigidbody.AddForce(new Vector2(0, boostHeight));
            GetComponent<Animator>().SetBool("jump", true);
            other.gameObject.GetComponentInParent<Animator>().SetBool("shoot", true);

            JumpSound();
        }

        if (other.tag == "Coin")
        {
            MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[0]);
            MinigamesCoinsManager.Instance.CurrentCoins += 5;
            Destroy(other.gameObject);
        }
    }

    public void EndJumpAnimation() => GetComponent<Animator>().SetBool("jump", false);
}
