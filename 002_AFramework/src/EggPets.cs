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
    }

    IEnumerator CollectPet()
    {
        return null;
    }
    void SetAnimCrack()
    {
    }


    /// <summary>
    /// Signature matches the Spine AnimationState event delegate, taking the track entry and the
    /// fired event.
    /// </summary>
    void Event(TrackEntry trackEntry, Spine.Event e)
    {
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
    }

}
