/*
 * Holds a serialized Rigidbody2D; its trigger handler has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class StickBehavior : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D stickRigid;

    void OnTriggerEnter2D(Collider2D coll)
    {
    }
}
