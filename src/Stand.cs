/*
 * Moves a single stand horizontally with 0.5-second tweens and destroys it once it has left the
 * play area. screenWidth caches the camera's full visible width from Start.
 */
using UnityEngine;
using DG.Tweening;

public class Stand : MonoBehaviour {

    float screenWidth;


    void Start()
    {
        screenWidth = 2f * Camera.main.aspect * Camera.main.orthographicSize;
    }

    public void Reset()
    {
        float x = -screenWidth + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2);
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void MoveToStart()
    {
        // Without an object named Rotator, the stand's left edge meets the left screen border.
        // With one, the stand's right edge meets the rotator's x.
        float x = -screenWidth / 2f + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2);
        GameObject rotator = GameObject.Find("Rotator");
        if (rotator != null)
            x = rotator.transform.position.x - (GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2);

        transform.DOMoveX(x, 0.5f);
    }

    public void MoveToDestroy()
    {
        transform.DOMoveX(-screenWidth, 0.5f).OnComplete(OnDestroy);
    }

    public void MoveDistance(float distance)
    {
        // Slides the stand left by one full screen width. CheckDestroy then removes it only if it
        // ends up left of -screenWidth.
        transform.DOMoveX(transform.position.x - screenWidth, 0.5f).OnComplete(CheckDestroy);
    }

    void OnDestroy()
    {
        Destroy(gameObject);
    }

    void CheckDestroy()
    {
        if(transform.position.x < -screenWidth)
            Destroy(gameObject);
    }
}
