using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TwoColumnSpikeController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1.5f);
        // Children 0 and 2 slide to the local origin and back; child 1 stays still.
        transform.GetChild(0).DOLocalMove(new Vector2(0f, 0f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        transform.GetChild(2).DOLocalMove(new Vector2(0f, 0f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }
}
