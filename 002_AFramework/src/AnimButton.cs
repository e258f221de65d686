/*
 * On each enable, snaps to the start scale and uses DOTween to scale to the end scale and back
 * without end; disabling kills the tween.
 */
using DG.Tweening;
using UnityEngine;

public class AnimButton : MonoBehaviour
{
    [SerializeField] private Vector3 start;

    [SerializeField] private Vector3 end;

    [SerializeField]
    private float time;
    
    private void OnEnable()
    {
        transform.localScale = start;
        transform.DOScale(end, time).SetLoops(-1, LoopType.Yoyo);
    }

    private void OnDisable()
    {
        // Without this kill, the next enable would stack a second endless tween.
        transform.DOKill();
    }
}
