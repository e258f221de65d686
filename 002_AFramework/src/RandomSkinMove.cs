using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rolls the random skins: the content of the first child's ScrollRect slides by distance in the
/// given direction over duration seconds.
/// </summary>
public class RandomSkinMove : MonoBehaviour
{
    [SerializeField] private float distance = 1000f;
    [SerializeField] private float duration = 3.45f;

    public Tween Move(Vector2 direction)
    {
        RectTransform content = transform.GetChild(0).GetComponent<ScrollRect>().content;
        return content.DOAnchorPos(content.anchoredPosition + direction * distance, duration).SetEase(Ease.OutQuad);
    }
}
