/*
 * Moves a blade back and forth between its start position and an end point chosen by `type`, at
 * `speed` units per second. `TrapPreset` fixes both ends once at start. `Update` moves toward the
 * current target and swaps target when within 0.1.
 */
using DG.Tweening;
using UnityEngine;

public class MovingBlade : MonoBehaviour
{
    [SerializeField] BladeType type;
    [SerializeField] float speed;

    Vector2 startSide;
    Vector2 endSide;
    Vector2 target;

    bool turned;

    void Start() {
        TrapPreset();
    }

    void TrapPreset() {
        switch (type) {
            case BladeType.horizontal:
                // Mirrors x across zero, so a blade at x = 2.5 travels to x = -2.5 at the same
                // height.
                endSide = new Vector2(-this.transform.position.x, this.transform.position.y);
                break;

            case BladeType.vertical:
                endSide = new Vector2(this.transform.position.x, this.transform.position.y + 4f);
                break;

            case BladeType.diagonal:
                // Mirrors x and also rises 1.5, so the blade runs from (2, 1) to (-2, 2.5).
                endSide = new Vector2(-this.transform.position.x, this.transform.position.y + 1.5f);
                break;

            // Any other type leaves `endSide` at its default (0,0), so the blade moves toward the
            // world origin.
            default:
                break;
        }

        startSide = this.transform.position;

        target = endSide;
    }

    void Update() {
        transform.position = Vector2.MoveTowards(this.transform.position, target, Time.deltaTime * speed);

        if (Vector2.Distance(this.transform.position, target) <= 0.1f) {
            // The first arrival is at `endSide`, which sets `turned` to true and sends the blade
            // back to `startSide`.
            turned = !turned;
            if(turned) {
                target = startSide;
            }
            else {
                target = endSide;
            }
        }
    }
}
