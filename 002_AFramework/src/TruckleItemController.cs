/*
 * After a one-second delay, starts three endless yoyo tweens: child 0 bobs up and down, children 1
 * and 2 shake by rotating in opposite directions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using MoreMountains.NiceVibrations;

public class TruckleItemController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        // Each yoyo step is half a cycle, so vibrating on even counts buzzes once per full bob.
        var vibrateTime = 0;
        transform.GetChild(0).DOLocalMove(new Vector2(0f, 1.07f),0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).OnStepComplete(()=>
        {
            vibrateTime++;
            if (vibrateTime % 2 == 0)
            {
                MMVibrationManager.Haptic(HapticTypes.Selection);
            }
        });
        // The 0.01-second duration makes this a rapid jitter.
        transform.GetChild(1).DOLocalRotate(new Vector3(0f, 0f, 8f), 0.01f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        transform.GetChild(2).DOLocalRotate(new Vector3(0f, 0f, -7.5f), 0.01f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }
}
