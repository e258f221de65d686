using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pops the element in when it is shown. Its scale is saved the first time, and again while needSave
/// is set.
/// </summary>
public class UIElementEffect : MonoBehaviour
{
    public bool needSave = true;
    private Vector3 savedScale;
    private bool saved;

    private void OnEnable()
    {
        if (needSave || !saved)
        {
            savedScale = transform.localScale;
            saved = true;
        }
        transform.localScale = savedScale * 0.8f;
        transform.DOScale(savedScale, 0.2f).SetEase(Ease.OutQuad);
    }
}
