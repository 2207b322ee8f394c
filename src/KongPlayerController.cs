/*
 * The kong hangs on an anchor and moves with it. A tap on the tap panel throws it upward off the
 * anchor and raises onThrown; flying into a free anchor catches it. ThrowOff drops it off its
 * anchor. KillKong, when the aim meets a dead end, raises onDestroy once and ends the run with the
 * height KongMapManager shows as the score.
 */
using System;
using UnityEngine;

public class KongPlayerController : MonoBehaviour
{
    public static KongPlayerController Instance { get; set; }

    public delegate void KongControllerSystem();
    public event KongControllerSystem onThrown;
    public event KongControllerSystem onDestroy;

    [SerializeField] private float throwSpeed;
    [SerializeField] private KongAnchor currentAnchor;

    private Rigidbody2D kongRigidbody;
    private bool dead;

    public bool HasAnchor => currentAnchor != null;
    public bool IsLower => !HasAnchor && kongRigidbody.velocity.y > 0;

    private void Awake()
    {
        Instance = this;
        kongRigidbody = GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        if (HasAnchor)
        {
            Catch(currentAnchor);
        }
    }

    private void Update()
    {
        if (HasAnchor)
        {
            transform.position = currentAnchor.transform.position;
        }
    }

    public void Tap()
    {
        if (HasAnchor && !dead)
        {
            currentAnchor.isBusy = false;
            ReleaseAnchor();
            kongRigidbody.velocity = new Vector2(0, throwSpeed);
            onThrown?.Invoke();
        }
    }

    public void ThrowOff()
    {
        ReleaseAnchor();
    }

    public void KillKong()
    {
        if (dead)
            return;

        dead = true;
        onDestroy?.Invoke();
        KongManager.Instance.EndGame((int)Math.Round(Camera.main.transform.position.y - 1, 0));
    }

    private void Catch(KongAnchor anchor)
    {
        currentAnchor = anchor;
        anchor.isBusy = true;
        kongRigidbody.isKinematic = true;
        kongRigidbody.velocity = Vector2.zero;
    }

    private void ReleaseAnchor()
    {
        currentAnchor = null;
        kongRigidbody.isKinematic = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        KongAnchor anchor = other.GetComponent<KongAnchor>();

        if (anchor != null && !HasAnchor && !anchor.isBusy && !dead)
        {
            Catch(anchor);
        }
    }
}
