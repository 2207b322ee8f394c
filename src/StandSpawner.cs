/*
 * Keeps three stands in a row: currentStand under the player, nextStand as the target, and
 * pendingStand spawned one screen width further right. MoveStands runs after each successful
 * landing. It shifts the stands left, advances the three references by one, spawns a fresh pending
 * stand, and scrolls the background.
 */
using UnityEngine;

public class StandSpawner : MonoBehaviour {

    public GameObject stand;
    public GameObject coinPrefab;
    public Transform neareast, farthest;
    public Transform player;
    public GameObject currentStand, nextStand, pendingStand;

    float posY;
    float screenWidth;

    void Start () {
        screenWidth = 2f * Camera.main.aspect * Camera.main.orthographicSize;
        var posX = -screenWidth / 2;
        var position = new Vector3(posX, stand.transform.position.y, stand.transform.position.z);
        // The first stand is centered on the left screen edge, so half of it is off screen.
        currentStand = Instantiate(stand, position, Quaternion.identity);
        currentStand.transform.parent = transform;
        nextStand = SpawnStand(0);
        pendingStand = SpawnStand(screenWidth);
        posY = player.transform.localPosition.y;
    }

    public GameObject SpawnStand(float distance)
    {
        // x is random between the neareast and farthest markers, shifted by distance. A distance
        // of 0 gives the next stand, and screenWidth gives one a screen further right.
        float posX = Random.Range(neareast.position.x + distance, farthest.position.x + distance);
        Vector3 spawnPosition = new Vector3(posX, neareast.position.y, neareast.position.z);
        GameObject newStand = Instantiate(stand, spawnPosition, Quaternion.identity);
        // Adds between -0.8 and 0.2 to the x scale, so a prefab at scale 1 ends up between 0.2 and
        // 1.2 wide.
        newStand.transform.localScale += Random.Range(-0.8f, 0.2f) * Vector3.right;
        newStand.transform.parent = transform;

        // Each stand carries a coin at its center x and a fixed height of -2.7. The coin is
        // parented to the stand, so it moves and is destroyed with it.
        GameObject newCoin = Instantiate(coinPrefab, new Vector3(posX, -2.7f, 0), Quaternion.identity);
        newCoin.transform.SetParent(newStand.transform);

        return newStand;
    }

    public void MoveStands()
    {
        currentStand.GetComponent<Stand>().MoveToDestroy();
        nextStand.GetComponent<Stand>().MoveToStart();
        pendingStand.GetComponent<Stand>().MoveDistance(screenWidth);
        // The references shift only after the move calls, so each tween runs on the stand it was
        // meant for.
        currentStand = nextStand;
        nextStand = pendingStand;
        pendingStand = SpawnStand(screenWidth);
        StickMovingBackground.Instance.MoveBackgrounds();
    }
}
