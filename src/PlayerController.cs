/*
 * Walks the player across the stick once it has landed, then decides the outcome. Go moves the
 * player by the stick's scaled length plus an offset. When that walk ends, AliveCheck tests
 * whether the player stands inside the next stand's horizontal bounds. On a hit it scores, resets
 * the player, stick and rotator, and shifts the stands. On a miss it ends the game, tips the
 * rotator further and drops the player, spawning particles before the game-over UI appears.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerController : MonoBehaviour
{
    [SerializeField] GameObject particles;

    public Rotator rotator;
    public StickController stick;
    public StandSpawner standSpawner;
    public GameUI gameUI;

    private Vector3 originalPos;
    private Animator animator;

    private float goOffset = 0.3f;

    // Use this for initialization
    void Start()
    {
        // Places the player 0.3 to the left of the rotator. goOffset is then recomputed as the
        // actual horizontal gap between the player and the stick.
        transform.position = new Vector3(rotator.transform.position.x - goOffset, transform.position.y, transform.position.z);
        goOffset = Mathf.Abs(stick.transform.position.x - transform.position.x);
        originalPos = transform.position;
        animator = GetComponent<Animator>();
    }

    public void Go()
    {
        animator.SetBool("move",true);
        // The stick's world length is its collider height times its y scale; a size of 1 at scale
        // 2.5 gives 2.5.
        float posX = stick.GetComponent<BoxCollider2D>().size.y * stick.transform.localScale.y;
        // With x at -3, a length of 2.5 and an offset of 0.3, the walk target is -0.2.
        float distance = transform.position.x + posX + goOffset;
        transform.DOMoveX(distance, 1).OnComplete(AliveCheck);
    }

    void Fall()
    {
        SoundManager.GetInstance().MakeFallSound();
        animator.SetBool("move", false);
        // The target lies one orthographic half-height below the current y.
        float distance = transform.position.y - Camera.main.orthographicSize;
        // Both y tweens share the same target but have different durations, so Splash fires at 0.2
        // seconds and GameOver at 0.5 seconds.
        transform.DOMoveY(distance, 0.2f).OnComplete(Splash);
        transform.DOMoveY(distance, 0.5f).OnComplete(GameOver);
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    void Splash()
    {
        Instantiate(particles, new Vector2(transform.position.x, -4.25f), Quaternion.identity);
        SoundManager.GetInstance().MakeDeadSound();
    }

    void GameOver()
    {
        gameUI.GameOver();
        MinigamesCoinsManager.Instance.SaveCoins();

    }

    void Reset()
    {
        transform.DOMove(originalPos, 0.5f);
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    void AliveCheck()
    {
        animator.SetBool("move", false);

        GameObject stand = standSpawner.nextStand;
        // The collider size is multiplied by the x scale, which is the axis SpawnStand varies.
        Vector2 standSize = stand.GetComponent<BoxCollider2D>().size * stand.transform.localScale.x;

        float minX = stand.transform.position.x - standSize.x / 2;
        float maxX = stand.transform.position.x + standSize.x / 2;

        // The bounds are exclusive, so landing exactly on an edge counts as a miss. For a center
        // of 3 and a width of 1.2, x must lie strictly between 2.4 and 3.6.
        if (transform.position.x > minX && transform.position.x < maxX)
        {
            SoundManager.GetInstance().MakeScoreSound();
            GameManager.GetInstance().Score();
            Reset();
            stick.Reset();
            rotator.Reset();
            standSpawner.MoveStands();
            GameManager.GetInstance().isGrowable = true;
        }
        else
        {
            GameManager.GetInstance().GameOver();
            rotator.Fall();
            Fall();
            MinigamesCoinsManager.Instance.SaveCoins();
        }
    }


}
