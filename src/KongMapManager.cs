/*
 * Stacks road segments and background tiles upward for the Kong game. KongCameraFollow calls
 * SetupValues once its sizes exist, then calls InstantiateNewRoad whenever the camera nears
 * CurrentHeight. Road pieces also read CurrentHeight to decide when to hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KongMapManager : MonoBehaviour
{
    [SerializeField] private GameObject startRoad;
    [SerializeField] private GameObject[] roadUnitsPrefabs;
    [SerializeField] private GameObject bgUnit;

    [SerializeField] private Transform roadLayer;
    [SerializeField] private Transform bgLayer;

    [SerializeField] private Text textScore;

    private const float backgroundOffsetY = 16f;

    private float roadOffsetY;
    private float roadScale;

    private int currentBgY;
    private int currentHeight;

    public static KongMapManager Instance { get; set; }

    public int CurrentHeight { get => currentHeight; set => currentHeight = value; }

    private void Awake()
    {
        Instance = this;
    }


    public void SetupValues()
    {
        roadOffsetY = KongCameraFollow.Instance.CameraHeight;
        roadScale = KongCameraFollow.Instance.ScaleFactor;

        startRoad.transform.localScale = new Vector2(roadScale, roadScale);
        InstantiateNewRoad();
    }

    private void Update()
    {
        // The score is camera height minus one, rounded by Math.Round's default round-to-even
        // rule, so a height of 13.5 gives 12.
        textScore.text = Math.Round((Camera.main.transform.position.y - 1), 0).ToString();
    }

    public void InstantiateNewRoad()
    {
        // Offsets are truncated, so a camera height of 9.87 puts roads at 9, 18 and 27 while
        // backgrounds step by 16.
        CurrentHeight += (int)roadOffsetY;
        currentBgY += (int)backgroundOffsetY;

        GameObject currentRoadUnit = Instantiate(roadUnitsPrefabs[UnityEngine.Random.Range(0, roadUnitsPrefabs.Length)]);
        currentRoadUnit.transform.SetParent(roadLayer);
        // Position is set after parenting so the segment lands exactly at this world height.
        currentRoadUnit.transform.position = new Vector2(0f, currentHeight);
        currentRoadUnit.transform.localScale = new Vector2(roadScale, roadScale);

        GameObject currentBgUnit = Instantiate(bgUnit);
        currentBgUnit.transform.SetParent(bgLayer);
        currentBgUnit.transform.position = new Vector2(0, currentBgY);
    }

}
