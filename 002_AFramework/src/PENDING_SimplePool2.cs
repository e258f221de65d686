using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public static class SimplePool2
{
    private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
    private static readonly List<GameObject> free = new List<GameObject>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject item = free.Find(f => f != null && prefabOf[f] == prefab);
        if (item == null)
        {
            item = Object.Instantiate(prefab, position, rotation);
            prefabOf[item] = prefab;
            return item;
        }
        free.Remove(item);
        item.transform.position = position;
        item.transform.rotation = rotation;
        item.SetActive(true);
        return item;
    }

    public static void Despawn(GameObject item)
    {
        item.SetActive(false);
        if (prefabOf.ContainsKey(item) && !free.Contains(item))
        {
            free.Add(item);
        }
    }
}
