using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of the prefabs its entries name: spawning takes a despawned copy of that name or makes a
/// new one; despawning hides the object for the next spawn.
/// </summary>
[Serializable]
public class ObjectPool
{
    [SerializeField]
    private List<PoolingInfo> listPoolingInfo = new List<PoolingInfo>();

    private readonly Dictionary<GameObject, string> spawnedNames = new Dictionary<GameObject, string>();

    private readonly List<GameObject> despawned = new List<GameObject>();

    /// <summary>
    /// Places the object where localPosition is in trans's parent space (trans's own place when
    /// trans.localPosition is given) with the rotation; the caller activates it.
    /// </summary>
    public GameObject spawnObject(string name, Transform trans, Vector3 localPosition, Quaternion rotation)
    {
        GameObject pooled = this.despawned.Find((GameObject o) => o != null && this.spawnedNames[o] == name);
        if (pooled != null)
        {
            this.despawned.Remove(pooled);
        }
        else
        {
            PoolingInfo info = this.listPoolingInfo.Find((PoolingInfo i) => i.name == name);
            if (info == null || info.prefab == null)
            {
                Debug.LogError("No pooled prefab " + name);
                return null;
            }
            pooled = UnityEngine.Object.Instantiate<GameObject>(info.prefab);
            pooled.SetActive(false);
            this.spawnedNames[pooled] = name;
        }
        pooled.transform.position = (trans.parent != null) ? trans.parent.TransformPoint(localPosition) : localPosition;
        pooled.transform.rotation = rotation;
        return pooled;
    }

    /// <summary>
    /// Hides the pooled copy obj belongs to (obj itself when it is one of its children, or when it
    /// was placed in the level rather than spawned).
    /// </summary>
    public void despawnObject(GameObject obj)
    {
        for (Transform t = obj.transform; t != null; t = t.parent)
        {
            if (this.spawnedNames.ContainsKey(t.gameObject))
            {
                obj = t.gameObject;
                if (!this.despawned.Contains(obj))
                {
                    this.despawned.Add(obj);
                }
                break;
            }
        }
        obj.SetActive(false);
    }
}
