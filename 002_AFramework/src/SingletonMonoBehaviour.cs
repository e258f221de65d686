using UnityEngine;

/// <summary>
/// One live instance per type: Instance (also read as instance) is set when the object wakes,
/// and an object with keepObject set is kept across scene loads; a kept newcomer whose type already
/// has a live instance goes.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    [SerializeField]
    protected bool keepObject;

    public static T Instance { get; private set; }

    public static T instance => Instance;

    public virtual void Awake()
    {
        if (keepObject && Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this as T;
        if (keepObject)
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
