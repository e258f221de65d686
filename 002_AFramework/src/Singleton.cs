/// <summary>
/// The name IAPManager, AppOpenAdManager and the SDK use for SingletonMonoBehaviour; they also
/// read the instance as I.
/// </summary>
public class Singleton<T> : SingletonMonoBehaviour<T> where T : UnityEngine.MonoBehaviour
{
    public static T I => Instance;
}
