using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The blood left where the player died; cleared on revive.
/// </summary>
public class DungeonColliderController : SingletonMonoBehaviour<DungeonColliderController>
{
    [SerializeField] private List<GameObject> bloodColliders = new List<GameObject>();

    public void ClearBloodCollider()
    {
        foreach (GameObject blood in bloodColliders)
        {
            Destroy(blood);
        }
        bloodColliders.Clear();
    }
}
