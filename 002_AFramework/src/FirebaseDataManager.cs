using System.Collections.Generic;

/// <summary>
/// The sword prefabs of the game's remote data, each with how it unlocks.
/// </summary>
public class FirebaseDataManager : SingletonMonoBehaviour<FirebaseDataManager>
{
    public class SwordPrefab
    {
        public int unlockType;
    }

    public List<SwordPrefab> swordPrefabs = new List<SwordPrefab>();

    public List<SwordPrefab> GetSwordPrefabs()
    {
        return swordPrefabs;
    }
}
