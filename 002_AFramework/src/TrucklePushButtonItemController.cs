using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TrucklePushButtonItemController : MonoBehaviour
{
    [SerializeField] private Transform posGround;
    private Vector3 posSky;

    private void Awake()
    {
        posSky = transform.position;
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        // Bobs the first child to local y -0.15, z 0, and back forever.
        transform.GetChild(0).DOLocalMove(new Vector2(0f, -0.15f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// The crusher drops to posGround.
    /// </summary>
    public Tween MoveToGround(float time, Ease ease)
    {
        return transform.DOMove(posGround.position, time).SetEase(ease);
    }

    /// <summary>
    /// The crusher goes back up to where it started.
    /// </summary>
    public Tween MoveToSky(float time, Ease ease)
    {
        return transform.DOMove(posSky, time).SetEase(ease);
    }
}
