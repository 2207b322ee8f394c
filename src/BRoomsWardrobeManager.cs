/*
 * Forwards saving, buying and setting of floors, fridges, walls and windows to one serialized
 * BRoomsWardrobe, and switches which of four scroll-view panels is visible. Awake stores this
 * component in the static Instance, so other scripts can reach these methods only after Awake has
 * run. If several copies exist, the last one to wake replaces Instance.
 */
using UnityEngine;

public class BRoomsWardrobeManager : MonoBehaviour
{
    public static BRoomsWardrobeManager Instance;

    public GameObject[] scrollView;

    [SerializeField]
    private BRoomsWardrobe roomsWardrobe;

    private void Awake()
    {
        Instance = this;
    }

    public void Save()
    {
        roomsWardrobe.Save();
    }

    public void BuyFloor()
    {
        roomsWardrobe.BuyFloor();
    }

    public void BuyFridge()
    {
        roomsWardrobe.BuyFridge();
    }

    public void BuyWall()
    {
        roomsWardrobe.BuyWall();
    }

    public void BuyWindow()
    {
        roomsWardrobe.BuyWindow();
    }

    /// <summary>
    /// Each Buy and Set method passes its call and arguments straight to roomsWardrobe, so
    /// roomsWardrobe must be assigned in the inspector.
    /// </summary>
    public void SetFloor(BFloorType floorType)
    {
        roomsWardrobe.SetFloor(floorType);
    }

    public void SetFridge(BedType fridgeType, PillowType pillowType, FrontType frontType)
    {
        roomsWardrobe.SetFridge(fridgeType, pillowType, frontType);
    }

    public void SetWall(BWallType wallType)
    {
        roomsWardrobe.SetWall(wallType);
    }

    public void SetWindow(LampType windowType)
    {
        roomsWardrobe.SetWindow(windowType);
    }

    /// <summary>
    /// Activates scrollView[id] and deactivates the other three, so only one panel shows; for
    /// example, id 2 shows index 2 and hides 0, 1 and 3. An id outside 0 to 3 changes nothing, but
    /// scrollView needs at least four elements or indexing throws.
    /// </summary>
    public void OpenNameScrollView(int id)
    {
        if (id == 0)
        {
            scrollView[0].gameObject.SetActive(true);

            scrollView[1].gameObject.SetActive(false);

            scrollView[2].gameObject.SetActive(false);

            scrollView[3].gameObject.SetActive(false);
        }          
            

        if (id == 1)
        {
            scrollView[1].gameObject.SetActive(true);

            scrollView[0].gameObject.SetActive(false);

            scrollView[2].gameObject.SetActive(false);

            scrollView[3].gameObject.SetActive(false);
        }
            

        if (id == 2)
        {
            scrollView[2].gameObject.SetActive(true);

            scrollView[0].gameObject.SetActive(false);

            scrollView[1].gameObject.SetActive(false);

            scrollView[3].gameObject.SetActive(false);
        }
           
        if (id == 3)
        {
            scrollView[3].gameObject.SetActive(true);

            scrollView[0].gameObject.SetActive(false);

            scrollView[1].gameObject.SetActive(false);

            scrollView[2].gameObject.SetActive(false);
        }
            
    }
}
