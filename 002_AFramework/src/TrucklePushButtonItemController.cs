using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TrucklePushButtonItemController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        // Bobs the first child to local y -0.15, z 0, and back forever.
        transform.GetChild(0).DOLocalMove(new Vector2(0f, -0.15f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }
}
