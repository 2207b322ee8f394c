/*
 * Bobs the object up and down between 0.3 above and 0.3 below its start height, at 0.4 units per
 * second. When it comes within 0.1 of the current target, the target switches to the other end.
 * The x coordinate follows the object's current x.
 */
using DG.Tweening;
using UnityEngine;

public class CoinsAnimation : MonoBehaviour
{
    Vector2 target;

    float topPosition;
    float downPosition;
    float offset;

    bool rises;

    void Start() {
        topPosition = this.transform.position.y + 0.3f;
        downPosition = this.transform.position.y - 0.3f;

        target = new Vector2(this.transform.position.x, topPosition);
    }

    void Update() {
        transform.position = Vector2.MoveTowards(this.transform.position, target, Time.deltaTime * 0.4f);

        // Switching at a 0.1 distance means each swing turns back shortly before reaching the
        // exact end point.
        if (Vector2.Distance(this.transform.position, target) <= 0.1f) {
            if(!rises) {
                target = new Vector2(this.transform.position.x, downPosition);
                rises = true;
            }
            else {
                target = new Vector2(this.transform.position.x, topPosition);
                rises = false;
            }
        }
    }
}
