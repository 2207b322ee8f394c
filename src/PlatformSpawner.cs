/*
 * Streams Doodle platforms ahead of the player. Whenever the player rises past a checkpoint,
 * BuildLevel moves the checkpoint 15 above the player, fills rows up to 30 above, and destroys
 * tracked objects more than 20 below. Each row gets one of three random platform types, sometimes
 * with a coin or a cloud. Generation resumes just above the last fill height, so rows never
 * repeat.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{
    private const int cloudGenChance = 40;

    [SerializeField] private Transform platformLayer;
    [SerializeField] private Transform player;
    [SerializeField] private Transform staticPlatform;
    [SerializeField] private Transform movingPlatform;
    [SerializeField] private Transform boostPlatform;
    [SerializeField] private Transform coin;
    [SerializeField] private Transform rope;
    [SerializeField] private Transform cloud;

    [SerializeField] private Sprite[] cloudSprites;

    /// <summary>
    /// Destroyed entries stay in this list; Unity's equality treats them as null, which the null
    /// check in BuildLevel relies on.
    /// </summary>
    private List<Transform> spawnedObjects;
    private int platformType;

    private float playerPosY;
    private float platformCheck;
    private float spawnPlatformsTo;

    public static PlatformSpawner Instance { get; set; }

    private void Awake() 
    {
        Instance = this;
    }

    private void Start()
    {
        SetTheGame();
    }

    private void Update()
    {
        playerPosY = player.position.y;

        // platformCheck starts at 0, so the first build runs once the player's y is above 0.
        if (playerPosY > platformCheck)
            BuildLevel();
    }

    private void SetTheGame()
    {
        spawnedObjects = new List<Transform>();
    }

    public void BuildLevel()
    {
        // Example: a player at y 10 sets the next check at 25 and fills rows up to 40.
        platformCheck = player.position.y + 15;

        PlatformGenerator(platformCheck + 15);

        foreach (Transform platform in spawnedObjects)
        {
            if (platform != null)
            {
                if (platform.position.y < player.position.y - 20)
                {
                    Destroy(platform.gameObject);
                }
            }
        }
    }

    private void PlatformGenerator(float maxHeight)
    {
        // Rows are 2 to 3 units apart, starting at 0 on the first call; x stays 0.6 inside the
        // camera bounds.
        for (float i = spawnPlatformsTo; i <= maxHeight; i += Random.Range(2f, 3f))
        {
            float randomXPos = Random.Range(DoodleCameraController.Instance.CameraLeftBound + 0.6f, DoodleCameraController.Instance.CameraRightBound - 0.6f);
            platformType = Random.Range(1, 4);

            Vector2 platformPosition = new Vector2(randomXPos, i);

            switch (platformType)
            {
                case 1:
                    Transform platformInstance = Instantiate(staticPlatform, platformPosition, Quaternion.identity);
                    platformInstance.SetParent(platformLayer);
                    spawnedObjects.Add(platformInstance);

                    // The roll is 1 or 2, so half of static platforms get a coin one unit above;
                    // coins are not parented to the platform layer.
                    int coinChance = Random.Range(1, 3);

                    if (coinChance == 1)
                    {
                        Transform coinInstance = Instantiate(coin, new Vector2(randomXPos, i + 1), Quaternion.identity);
                        spawnedObjects.Add(coinInstance);
                    }
                    break;
                case 2:
                    Transform movingPlatformInstance = Instantiate(movingPlatform, platformPosition, Quaternion.identity);
                    movingPlatformInstance.SetParent(platformLayer);
                    // Moving behavior is added at runtime, with a rope centred at x 0 on the same
                    // row.
                    movingPlatformInstance.gameObject.AddComponent<DoodleMovingPlatform>();
                    spawnedObjects.Add(movingPlatformInstance);

                    Transform ropeInstance = Instantiate(rope, new Vector2(0, platformPosition.y), Quaternion.identity);
                    ropeInstance.SetParent(platformLayer);
                    spawnedObjects.Add(ropeInstance);

                    break;
                case 3:
                    Transform boostPlatformInstance = Instantiate(boostPlatform, platformPosition, Quaternion.identity);
                    boostPlatformInstance.SetParent(platformLayer);
                    spawnedObjects.Add(boostPlatformInstance);
                    break;
                default:
                    break;
            }

           

            // 41 of 101 rolls pass, so about 40.6 percent of rows get a cloud with a random
            // sprite.
            int cloudChance = Random.Range(0, 101);

            if(cloudChance <= cloudGenChance)
            {
                Transform cloudInstance = Instantiate(cloud, new Vector2(0, platformPosition.y), Quaternion.identity);
                cloudInstance.SetParent(platformLayer);
                spawnedObjects.Add(cloudInstance);
                cloudInstance.GetComponent<SpriteRenderer>().sprite = cloudSprites[Random.Range(0, cloudSprites.Length)];
            }
        }
        // With maxHeight 40, the next call starts at 41.
        spawnPlatformsTo = maxHeight + 1;
    }
}
