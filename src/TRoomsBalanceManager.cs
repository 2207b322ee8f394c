/*
 * Price tables for floor, toilet, wall and machine types are set in the inspector and published
 * through a static instance so other scripts can look up costs by type.
 */
using UnityEngine;

[System.Serializable]
public class WallInfo
{
    public WallType wallType;
    public int price;
}

[System.Serializable]
public class WindowInfo
{
    public WindowType windowType;
    public int price;
}

[System.Serializable]
public class MachineInfo
{
    public MachineType machineType;
    public int price;
}

[System.Serializable]
public class TFloorInfo
{
    public TFloorType floorType;
    public int price;
}

public class TRoomsBalanceManager : MonoBehaviour
{
    /// <summary>
    /// This stays null until this component's Awake runs, and the latest instance to wake replaces
    /// any earlier one.
    /// </summary>
    public static TRoomsBalanceManager Instance;

    [SerializeField]
    private TFloorInfo[] floors;
    [SerializeField]
    private ToiletInfo[] toilets;
    [SerializeField]
    private TWallInfo[] walls;
    [SerializeField]
    private MachineInfo[] machines;

    /// <summary>
    /// These getters return the serialized arrays themselves, so a caller's edits to them change
    /// the stored entries.
    /// </summary>
    public TFloorInfo[] Floors { get => floors; }
    public ToiletInfo[] Toilets { get => toilets; }
    public TWallInfo[] Walls { get => walls; }
    public MachineInfo[] Machines { get => machines; }

    private void Awake()
    {
        Instance = this;
    }
}
