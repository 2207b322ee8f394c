/*
 * Serializable pairs of an item type and an integer price, so arrays of them can be filled in the
 * Unity inspector, as RoomsBalanceManager does.
 */
using UnityEngine;

[System.Serializable]
public class BWallInfo
{
    public BWallType wallType;

    public int price;
}
[System.Serializable]
public class BedInfo
{
    public BedType bedType;

    public int price;
}
[System.Serializable]
public class LampInfo
{
    public LampType lampType;

    public int price;
}
[System.Serializable]
public class FloorInfo
{
    public FloorType floorType;

    public int price;
}
[System.Serializable]
public class FridgeInfo
{
    public FridgeType fridgeType;

    public int price;
}
