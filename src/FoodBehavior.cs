/*
 * Lets a food image be dragged with the pointer and fed to the player: dropping it while touching
 * a Player-tagged trigger returns it to its start and, when allowed, starts eating and consumes
 * one unit through ShopFood.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FoodBehavior : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Vector3 startPosition;
    private Transform startParent;

    [SerializeField]
    private GameObject parentShadow;

    bool isPlayerCollision;

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPosition = transform.position;
        startParent = transform.parent;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Input.mousePosition;
        // The shadow stays hidden for the whole drag and is shown again in OnEndDrag.
        parentShadow.GetComponent<Image>().enabled = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }

        if (isPlayerCollision)
        {
            transform.position = startPosition;
            // Skips feeding while layer 0 is already in the Eating state or the food need is full,
            // so a drop during the animation consumes nothing.
            if (!AnimationsManager.Instance.player.GetCurrentAnimatorStateInfo(0).IsName("Eating") && !MainNeedsManager.Instance.needsFoodIsFull)
            {
                AnimationsManager.Instance.PlayAnimationEating();
                ShopFood.Instance.CheckFoodAfterEating();
                SoundsManager.Instance.PlayEastingSound();
            }
        }

        parentShadow.GetComponent<Image>().enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            isPlayerCollision = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            isPlayerCollision = false;
        }
    }
}
