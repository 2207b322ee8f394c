/*
 * Pivots the stick. Rotate turns it to -90 degrees so the grown stick lies flat and then sends the
 * player walking; Fall turns it to -180 after a miss. isRotating is true while either tween runs.
 */
using UnityEngine;
using DG.Tweening;

public class Rotator : MonoBehaviour {

    public bool isRotating = false;
    public PlayerController player;
    public GameObject stand;
	
    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        // This is the left screen edge plus half the unscaled stand collider width. With an
        // orthographic size of 5, an aspect of 0.5 and a width of 2, x is -2.5 + 1 = -1.5.
        float x = -Camera.main.orthographicSize * Camera.main.aspect + stand.GetComponent<BoxCollider2D>().size.x / 2;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void Rotate()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -90), 0.3f, RotateMode.Fast).OnComplete(OnRotateComplete);
    }

    public void Fall()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -180), 0.3f, RotateMode.Fast).OnComplete(OnFallComplete);
    }

    void OnRotateComplete()
    {
        SoundManager.GetInstance().MakeLandingSound();
        player.Go();
        isRotating = false;
    }
    void OnFallComplete()
    {
        isRotating = false;
    }
}
