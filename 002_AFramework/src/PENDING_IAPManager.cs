using UnityEngine;

/// <summary>
/// Placeholder until the issue "Ads and purchases" brings IAPManager into the build: only what the home screen calls.
/// </summary>
public class IAPManager : SingletonMonoBehaviour<IAPManager>
{
    public void RestorePurchases()
    {
        Debug.Log("RestorePurchases");
    }
}
