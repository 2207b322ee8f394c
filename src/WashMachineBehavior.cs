/*
 * Swaps a washing machine image between open and closed sprites, choosing among eleven pairs by
 * the name of TRoomsWardrobe.Instance.currentWindowType. The close button is shown only while the
 * machine is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class WashMachineBehavior : MonoBehaviour
{
    [SerializeField] private Image washMachine;

    /// <summary>
    /// Pair 1 belongs to the Default window type, and pair n+1 belongs to Machine_n, up to pair 11
    /// for Machine_10. Both methods below rely on this mapping.
    /// </summary>
    [SerializeField] private Sprite washMachineOpen_1;
    [SerializeField] private Sprite washMachineClosed_1;

    [SerializeField] private Sprite washMachineOpen_2;
    [SerializeField] private Sprite washMachineClosed_2;

    [SerializeField] private Sprite washMachineOpen_3;
    [SerializeField] private Sprite washMachineClosed_3;
    [SerializeField] private Sprite washMachineOpen_4;
    [SerializeField] private Sprite washMachineClosed_4;
    [SerializeField] private Sprite washMachineOpen_5;
    [SerializeField] private Sprite washMachineClosed_5;
    [SerializeField] private Sprite washMachineOpen_6;
    [SerializeField] private Sprite washMachineClosed_6;
    [SerializeField] private Sprite washMachineOpen_7;
    [SerializeField] private Sprite washMachineClosed_7;
    [SerializeField] private Sprite washMachineOpen_8;
    [SerializeField] private Sprite washMachineClosed_8;
    [SerializeField] private Sprite washMachineOpen_9;
    [SerializeField] private Sprite washMachineClosed_9;
    [SerializeField] private Sprite washMachineOpen_10;
    [SerializeField] private Sprite washMachineClosed_10;
    [SerializeField] private Sprite washMachineOpen_11;
    [SerializeField] private Sprite washMachineClosed_11;

    /// <summary>
    /// Only buttonClose is switched by the methods below; buttonOpen is not changed here.
    /// </summary>
    [SerializeField] private Button buttonOpen;
    [SerializeField] private Button buttonClose;

    /// <summary>
    /// Each check compares currentWindowType.ToString() with a fixed name. Renaming a value of that
    /// type therefore stops its sprite from changing, with no error.
    /// </summary>
    public void OpenMachine()
    {
        // The names are all different, so at most one branch runs. A window type not listed here
        // leaves the current sprite as it is.
        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Default")
        {
            washMachine.sprite = washMachineOpen_1;
        }

        // Example: Machine_1 picks washMachineOpen_2, one index ahead of its number, because
        // Default takes index 1.
        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_1")
        {
            washMachine.sprite = washMachineOpen_2;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_2")
        {
            washMachine.sprite = washMachineOpen_3;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_3")
        {
            washMachine.sprite = washMachineOpen_4;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_4")
        {
            washMachine.sprite = washMachineOpen_5;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_5")
        {
            washMachine.sprite = washMachineOpen_6;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_6")
        {
            washMachine.sprite = washMachineOpen_7;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_7")
        {
            washMachine.sprite = washMachineOpen_8;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_8")
        {
            washMachine.sprite = washMachineOpen_9;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_9")
        {
            washMachine.sprite = washMachineOpen_10;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_10")
        {
            // Machine_10 is the highest handled name and uses the eleventh pair.
            washMachine.sprite = washMachineOpen_11;
        }

        // Runs for any window type, so the close button appears even when no branch matched.
        buttonClose.gameObject.SetActive(true);
    }

    /// <summary>
    /// Uses the closed sprites with the same name-to-pair mapping as OpenMachine. A new window type
    /// has to be added to both methods.
    /// </summary>
    public void CloseMachine()
    {
        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Default")
        {
            // Example: Default shows washMachineClosed_1, and Machine_10 further down shows
            // washMachineClosed_11.
            washMachine.sprite = washMachineClosed_1;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_1")
        {
            washMachine.sprite = washMachineClosed_2;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_2")
        {
            washMachine.sprite = washMachineClosed_3;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_3")
        {
            washMachine.sprite = washMachineClosed_4;
        }


        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_4")
        {
            washMachine.sprite = washMachineClosed_5;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_5")
        {
            washMachine.sprite = washMachineClosed_6;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_6")
        {
            washMachine.sprite = washMachineClosed_7;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_7")
        {
            washMachine.sprite = washMachineClosed_8;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_8")
        {
            washMachine.sprite = washMachineClosed_9;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_9")
        {
            washMachine.sprite = washMachineClosed_10;
        }

        if (TRoomsWardrobe.Instance.currentWindowType.ToString() == "Machine_10")
        {
            washMachine.sprite = washMachineClosed_11;
        }


        // Hiding the close button ends the open state shown to the player.
        buttonClose.gameObject.SetActive(false);
    }
}
