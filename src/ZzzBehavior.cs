/*
 * Grows, fades and moves a zzz image toward BedroomZzzManager's aimPoint on each physics step,
 * destroying it once its scale reaches 1.85.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZzzBehavior : MonoBehaviour
{
    public float speed; 

    private float alpha = 0.0045f;

    private void FixedUpdate()
    {
        if (transform.localScale.x >= 0)
        {
            // From the spawner's 0.5 scale, 1.85 is reached after 270 steps.
            transform.localScale += new Vector3(0.005f, 0.005f, 0.005f);
        }
        
        GetComponent<Image>().color -= new Color(0, 0, 0, alpha);

        transform.position =  Vector3.MoveTowards(transform.position, BedroomZzzManager.Instance.aimPoint.position, speed);

        if (transform.localScale.x >= 1.85f)
        {
            Destroy(gameObject);
        }
    }

}
