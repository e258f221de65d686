using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a boss spawns around itself (its mirrors); they all go when the boss dies.
/// </summary>
public class BossAround : SingletonMonoBehaviour<BossAround>
{
    [SerializeField]
    private GameObject mirror;

    private readonly List<GameObject> around = new List<GameObject>();

    public void SpawnMirror(Vector3 position)
    {
        around.Add(Instantiate(mirror, position, Quaternion.identity));
    }

    public void DeadAround()
    {
        foreach (GameObject each in around)
        {
            Destroy(each);
        }
        around.Clear();
    }
}
