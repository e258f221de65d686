using System.Collections.Generic;

// Placeholder until issue 3 (Ads and purchases) lands FirebaseDataManager: only the members the
// stick-clash mode calls.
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
