/*
 * Sets a static Instance in Awake and passes Save on to its TRoomsWardrobe field.
 */
using UnityEngine;

public class TRoomsWardrobeManager : MonoBehaviour
{
    public static TRoomsWardrobeManager Instance;

    [SerializeField]
    private TRoomsWardrobe roomsWardrobe;

    private void Awake()
    {
        Instance = this;
    }

    public void Save()
    {
        roomsWardrobe.Save();
    }
}
