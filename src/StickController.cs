/*
 * Grows the stick upward from its base while isScaling is set, and hands control to the rotator
 * when growth stops.
 */
using UnityEngine;

public class StickController : MonoBehaviour {

    public Rotator rotator;
    public bool isScaling;

    Vector3 originalPos;
    float length;

    void Start()
    {
        isScaling = false;
        originalPos = transform.position;
        length = GetComponent<BoxCollider2D>().size.y;
        Reset();
    }

    void Update ()
    {
        if(isScaling)
            Scale();
    }

    public void Reset()
    {
        transform.localScale = new Vector3(1, 0, 1);
    }

    public void ToScale()
    {
        isScaling = true;
        // Sets the rotator upright so the new stick grows vertically.
        rotator.transform.eulerAngles = Vector3.zero;
        Reset();
    }

    public void StopScale()
    {
        isScaling = false;
        GameManager.GetInstance().isGrowable = false;
        rotator.Rotate();
    }

    void Scale()
    {
        transform.localScale += Vector3.up * 0.2f * Time.deltaTime;
        // Raises the stick by half its scaled length so its bottom stays at the pivot; a length of
        // 2 at scale 0.5 gives y 0.5.
        transform.localPosition = Vector3.up * length / 2 * transform.localScale.y;
    }
}
