using UnityEngine;

/// <summary>
/// An enemy that carries an item: when it is taken out, the item drops where the enemy was and
/// the enemy leaves the level.
/// </summary>
public class ItemCtr : MonoBehaviour
{
    [SerializeField]
    private GameObject item;

    public void ItemTakenOut()
    {
        if (this.item != null)
        {
            this.item.transform.SetParent(null);
            this.item.transform.position = base.transform.position;
            this.item.SetActive(true);
        }
        PoolLoader.Instance.PoolItem.despawnObject(base.gameObject);
    }
}
