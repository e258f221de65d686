using UnityEngine;

/// <summary>
/// The level's pool, reached by the prefab's name: a pooled object comes inactive, at the pool's
/// place, or under the parent given.
/// </summary>
public class ObjectPoolerManager : SingletonMonoBehaviour<ObjectPoolerManager>
{
    [SerializeField]
    private ObjectPool pool = new ObjectPool();

    public GameObject GetPooledObject(string name)
    {
        return pool.spawnObject(name, transform, transform.localPosition, Quaternion.identity);
    }

    public GameObject GetPooledObject(string name, Transform parent)
    {
        GameObject pooled = GetPooledObject(name);
        pooled.transform.SetParent(parent, false);
        return pooled;
    }
}
