/*
 * All callers share two static dictionaries: prefabOf remembers which prefab made each instance,
 * and free keeps a stack of despawned instances per prefab. Spawn first asks Take for a stored
 * instance and only instantiates when none is left. Despawn returns an instance to its stack only
 * if prefabOf knows it, so objects not made by Spawn are just deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses objects made from a prefab: Spawn takes a despawned copy when one is left, or makes a
/// new one; Despawn hides the object and keeps it for the next Spawn of its prefab.
/// </summary>
public static class SimplePool2
{
    private static readonly Dictionary<GameObject, Stack<GameObject>> free = new Dictionary<GameObject, Stack<GameObject>>();
    private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject item = Take(prefab);
        if (item == null)
        {
            item = Object.Instantiate(prefab, position, rotation);
            // Registering the prefab here is what later lets Despawn find this instance's stack.
            prefabOf[item] = prefab;
            return item;
        }
        item.transform.position = position;
        item.transform.rotation = rotation;
        item.SetActive(true);
        return item;
    }

    public static GameObject Spawn(GameObject prefab, Transform parent)
    {
        GameObject item = Take(prefab);
        if (item == null)
        {
            item = Object.Instantiate(prefab, parent);
            prefabOf[item] = prefab;
            return item;
        }
        item.transform.SetParent(parent);
        // A reused item lands at the parent's origin, whatever position it had before.
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        return item;
    }

    public static void Despawn(GameObject item)
    {
        item.SetActive(false);
        if (prefabOf.TryGetValue(item, out GameObject prefab))
        {
            if (!free.TryGetValue(prefab, out Stack<GameObject> stack))
            {
                stack = new Stack<GameObject>();
                free[prefab] = stack;
            }
            // Without this check, despawning twice would push the item twice, and two Spawns could
            // hand out the same object.
            if (!stack.Contains(item))
            {
                stack.Push(item);
            }
        }
    }

    private static GameObject Take(GameObject prefab)
    {
        if (free.TryGetValue(prefab, out Stack<GameObject> stack))
        {
            while (stack.Count > 0)
            {
                GameObject item = stack.Pop();
                // Skips items destroyed while pooled, since Unity's null check is true for them,
                // and drops them from the stack.
                if (item != null)
                {
                    return item;
                }
            }
        }
        return null;
    }
}
