/*
 * Each time the object is enabled, a coroutine waits timeDelay seconds and then despawns it
 * through SimplePool2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DelayHideItem : MonoBehaviour
{
    [SerializeField] private float timeDelay;

    void OnEnable()
    {
        StartCoroutine(this.DelayHide());
    }

    IEnumerator DelayHide()
    {
        yield return new WaitForSeconds(timeDelay);
        SimplePool2.Despawn(this.gameObject);
    }
}
