using UnityEngine;

/// <summary>
/// A part of a reward item that belongs to one item type: it shows only for that type.
/// </summary>
public class BaseAttributeItemReward : MonoBehaviour
{
    [SerializeField] private TypeItem typeItem;

    public void Show(TypeItem itemType)
    {
        gameObject.SetActive(itemType == typeItem);
    }
}
