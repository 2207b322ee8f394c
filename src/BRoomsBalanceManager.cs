/*
 * Holds inspector-filled type and price tables for bedroom floors, beds, walls and lamps, exposed
 * read-only through a static Instance that Awake sets.
 */
using UnityEngine;

public class BRoomsBalanceManager : MonoBehaviour
{
    public static BRoomsBalanceManager Instance;

    [SerializeField] private BFloorInfo[] floors;
    [SerializeField] private BedInfo[] beds;
    [SerializeField] private BWallInfo[] walls;
    [SerializeField] private LampInfo[] lamps;

    public BFloorInfo[] Floors { get => floors; }
    public BedInfo[] Beds { get => beds; }
    public BWallInfo[] Walls { get => walls; }
    public LampInfo[] Lamps { get => lamps; }

    private void Awake()
    {
        Instance = this;
    }
}

/// <summary>
/// One floor option: its type and purchase price.
/// </summary>
[System.Serializable]
public class BFloorInfo
{
    public BFloorType floorType;
    public int price;
}
