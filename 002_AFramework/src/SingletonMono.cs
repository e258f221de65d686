/// <summary>
/// The name BossBase, UIPlayController and DataManager use for SingletonMonoBehaviour.
/// </summary>
public class SingletonMono<T> : SingletonMonoBehaviour<T> where T : UnityEngine.MonoBehaviour
{
}
