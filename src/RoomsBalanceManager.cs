/*
 * Holds price lists for floors, fridges, walls and windows, set in the inspector. They are exposed
 * through a static Instance set on Awake, and the getters return the arrays themselves.
 */
using UnityEngine;

public class RoomsBalanceManager : MonoBehaviour
{
    public static RoomsBalanceManager Instance;

    [SerializeField]
    private FloorInfo[] floors;
    [SerializeField]
    private FridgeInfo[] fridges;
    [SerializeField]
    private WallInfo[] walls;
    [SerializeField]
    private WindowInfo[] windows;

    private void Awake()
    {
        Instance = this;
    }
    public FloorInfo[] Floors => floors;
    public FridgeInfo[] Fridges => fridges;
    public WallInfo[] Walls => walls;
    public WindowInfo[] Windows => windows;
}
