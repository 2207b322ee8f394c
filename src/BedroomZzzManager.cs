/*
 * Spawns a zzz object every 1.5 seconds for as long as this component runs and parents each one
 * under zzzParent; DestroyParticles clears them all at once. ZzzBehavior steers toward the public
 * aimPoint through Instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BedroomZzzManager : MonoBehaviour
{
    public static BedroomZzzManager Instance;

    [SerializeField] private GameObject prefabZzz;
    [SerializeField] private Transform spawnPoint;
    [SerializeField] private GameObject zzzParent;

    public Transform aimPoint;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        StartCoroutine(SpawnZzz());
    }

    public void DestroyParticles()
    {
        foreach (Transform child in zzzParent.transform)
        {
            Destroy(child.gameObject);
        }
    }

    private IEnumerator SpawnZzz()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.5f);
            var zzz = Instantiate(prefabZzz);
            zzz.transform.SetParent(zzzParent.transform);
            zzz.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            zzz.GetComponent<RectTransform>().localPosition = zzzParent.transform.localPosition;
            // Keeps this object's x and y rotation and tilts z by a random whole number from -35
            // to 15, since the int overload of Range excludes 16.
            zzz.transform.eulerAngles = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, Random.Range(-35, 16));
            // World position is set last, so it overrides the local position assigned above.
            zzz.transform.position = spawnPoint.position;
        }
    }
}
