/*
 * Shows one room object at a time and the dirt at the pet's feet. TransitionRoom(id) shows the room
 * at index id of the list (BedroomGO names the bedroom's two) and hides the others.
 */
using UnityEngine;

public class RoomTransitionManager : MonoBehaviour
{
    public static RoomTransitionManager Instance;

    public GameObject dirtObjects;
    [SerializeField] private GameObject[] rooms;

    private void Awake()
    {
        Instance = this;
    }

    public void FadeInDirt()
    {
        dirtObjects.SetActive(true);
    }

    public void FadeOutDirt()
    {
        dirtObjects.SetActive(false);
    }

    public void TransitionRoom(int id)
    {
        for (int i = 0; i < rooms.Length; i++)
        {
            rooms[i].SetActive(i == id);
        }
    }
}
