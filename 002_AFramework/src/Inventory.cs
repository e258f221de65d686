using UnityEngine;

/// <summary>
/// The door's open effect and the box on the table that the Ice player opens.
/// </summary>
public class Inventory : SingletonMonoBehaviour<Inventory>
{
    [SerializeField] private GameObject effectOpenDoor;

    [SerializeField] private GameObject boxClosed;

    [SerializeField] private GameObject boxOpened;

    public void ShowEffectOpenDoor()
    {
        effectOpenDoor.SetActive(true);
    }

    public void OpenBox()
    {
        boxClosed.SetActive(false);
        boxOpened.SetActive(true);
    }
}
