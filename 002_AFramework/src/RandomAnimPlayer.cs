/*
 * Plays a one-shot "excessive" animation on a UI Spine graphic after a random wait between timeMin
 * and timeMax seconds, then drops back to idle. Each play starts the next wait, so the cycle
 * repeats.
 */
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

public class RandomAnimPlayer : MonoBehaviour
{
    [Header("Animation")]
    [SerializeField] private SkeletonGraphic playerFire;
    [SerializeField] private float timeMin;
    [SerializeField] private float timeMax;
    private string[] boyAnim = {"normal","excessive" };
    private string boyAnimIdle= "idle";

    private void OnEnable()
    {
        StartCoroutine(SetRandomAnimBoy());
    }

    public void SetAnimIdleBoy(TrackEntry trackEntry)
    {
        // When the clip completes, idle is set without looping, and the looping idle queued
        // afterwards may take over instead.
        trackEntry.Complete += delegate (TrackEntry entry)
        {
            playerFire.AnimationState.SetAnimation(0, boyAnimIdle, false);
        };
        StartCoroutine(SetRandomAnimBoy());
    }
    
    private IEnumerator SetRandomAnimBoy()
    {
        yield return new WaitForSeconds(Random.Range(timeMin,timeMax));
        SetAnimIdleBoy(playerFire.AnimationState.SetAnimation(0, "excessive", false));
        playerFire.AnimationState.AddAnimation(0, "idle",true,1.3f);
    }
}
