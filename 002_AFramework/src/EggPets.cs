/*
 * The egg idles until a collider tagged Player enters its trigger. It then passes its position to
 * FireController.SetShowOnEgg, plays the crack animation and deactivates itself once the crack has
 * lasted its full length. Every Spine event from this skeleton calls PetOutEgg, whatever animation
 * raised it.
 */
using Spine.Unity;
using Spine;
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class EggPets : MonoBehaviour
{
    [SerializeField] private Collider2D myColiider;
    [SerializeField] private SkeletonAnimation skeleton;

    void Start()
    {
        skeleton.AnimationState.SetAnimation(0, "idle", true);
        skeleton.AnimationState.Event += HandleAnimationStateEvent;
    }

    /// <summary>
    /// The pet waits on the egg while it cracks, and the egg is gone once the crack has played.
    /// </summary>
    IEnumerator CollectPet()
    {
        SingletonMonoBehaviour<FireController>.Instance.SetShowOnEgg(transform.position);
        SetAnimCrack();
        yield return new WaitForSeconds(skeleton.Skeleton.Data.FindAnimation("crack").Duration);
        gameObject.SetActive(false);
    }
    void SetAnimCrack()
    {
        skeleton.AnimationState.SetAnimation(0, "crack", false);
    }


    void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        SingletonMonoBehaviour<FireController>.Instance.PetOutEgg();
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            // The collider is switched off first so that later trigger contacts during the crack
            // cannot start a second coroutine.
            myColiider.enabled = false;
            StartCoroutine(CollectPet());
        }
    }

}
