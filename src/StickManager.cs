/*
 * Controls a stick that grows while the mouse button is held and is pushed over when it is
 * released. `StartAnimation` raises the image fill. Release applies a force, sizes the collider
 * from the fill, snaps the stick flat once it has tipped far enough, and lets the player walk
 * right until they pass the stick's x.
 */
using UnityEngine;
using UnityEngine.UI;

public class StickManager : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private Image stick;
    [SerializeField]
    private Rigidbody2D stickRigid;

    private float loading_progress;
    private int roundLoad;

    private bool canMoving;

    private void StartAnimation()
    {
        if(stick.fillAmount < 1f)
            {
            // Fill rises by 0.5 per second (50 per second divided by 100), so a full stick takes
            // about two seconds.
            loading_progress += Time.deltaTime * 50;
            roundLoad = Mathf.RoundToInt(loading_progress);
            stick.fillAmount = (loading_progress / 100);
        }
        // Once the rounded progress reaches 100, for example at 99.6, the fill is snapped to
        // exactly 1.
        if (roundLoad == 100)
        {
            stick.fillAmount = 1f;
        }
    }

    private void TranslatePlayer()
    {
		// Moves the player 250 units per second to the right, only after release and only while
		// the player is left of the stick.
		if(canMoving)
            if(player.transform.localPosition.x < stickRigid.transform.localPosition.x)
                player.transform.Translate(Vector3.right * Time.deltaTime * 250);
    }

    void Update()
    {
        if(Input.GetMouseButton(0))
        {
            StartAnimation();
        }
        if(Input.GetMouseButtonUp(0))
        {
            canMoving = true;
            stickRigid.AddForce(new Vector2(1000, 0) * 100);
            // Collider height follows the fill: a fill of 0.6 gives a 10 × 600 box.
            stickRigid.GetComponent<BoxCollider2D>().size = new Vector2(10, stick.fillAmount * 1000);

			Debug.Log(stick.fillAmount);

            // Unity reports Euler angles from 0 to 360, so z of 270 or more means the stick has
            // tipped at least 90 degrees clockwise. It is then laid flat at -90 and frozen in
            // place.
            if(stick.transform.eulerAngles.z >= 270)
            {
				stick.transform.rotation = Quaternion.Euler(0, 0, -90);
				stickRigid.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            loading_progress = 0;
        }

        Debug.Log(stick.transform.eulerAngles.z);

		TranslatePlayer();
    }
}
