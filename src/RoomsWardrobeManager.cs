/*
 * Sets a static Instance in Awake and passes Save on to its RoomsWardrobe field.
 */
using UnityEngine;

public class RoomsWardrobeManager : MonoBehaviour
{
    public static RoomsWardrobeManager Instance;

    [SerializeField]
    private RoomsWardrobe roomsWardrobe;

    private void Awake()
    {
        Instance = this;
    }

    public void Save()
    {
        roomsWardrobe.Save();
    }
}
