using UnityEngine;

/// <summary>
/// A boss's notice bubble: it shows for its time, then hides; isLeft says it sits on the boss's
/// left.
/// </summary>
public class BossNotifiController : MonoBehaviour
{
    public bool isLeft;

    [SerializeField]
    private float timeShow = 1.5f;

    private void OnEnable()
    {
        Invoke(nameof(Hide), timeShow);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
}
