/*
 * Spawns shower water drops while the shower is being dragged, following ShowerController's static
 * drag events and unsubscribing on destroy. Each drop starts a new random wait of 0.2 to 0.55
 * seconds before the next one.
 */
using UnityEngine;

public class DropsSpawner : MonoBehaviour
{
    private float spawnTime;
    private float currentTime;

    private bool showerState;

    [SerializeField] private GameObject dropPrefab;
    [SerializeField] private Transform dropsContainer;

    private void Start()
    {
        ShowerController.onDragBegin += ActivateShower;
        ShowerController.onDragEnd += DeactivateShower;
    }

    private void OnDestroy()
    {
        ShowerController.onDragBegin -= ActivateShower;
        ShowerController.onDragEnd -= DeactivateShower;
    }

    private void ActivateShower()
    {
        showerState = true;
    }

    private void DeactivateShower()
    {
        showerState = false;
    }

    private void Update()
    {
        if (showerState)
        {
            // spawnTime starts at 0, so the first dragged frame spawns a drop at once. currentTime
            // keeps its value between drags.
            currentTime += Time.deltaTime;
            
            if (currentTime >= spawnTime)
            {
                // The next interval is drawn before the reset, and any time past the threshold is
                // dropped.
                spawnTime = Random.Range(0.2f, 0.55f);
                currentTime = 0;
                SpawnDrop();
            }
        }
    }

    private void SpawnDrop()
    {
        GameObject drop = Instantiate(dropPrefab);
        drop.transform.SetParent(dropsContainer);
        // Scale is set after parenting, so it is relative to dropsContainer. The position that
        // follows is in world space.
        drop.transform.localScale = new Vector3(2f, 2f, 2f);
        drop.transform.position = transform.position;
        // A large downward impulse throws the drop straight down from the spawner.
        drop.GetComponent<Rigidbody>().AddForce(Vector3.down * 7000f, ForceMode.Impulse);
    }
}
