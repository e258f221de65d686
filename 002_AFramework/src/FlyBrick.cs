using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using System.Collections;

/// <summary>
/// Brick that shakes and then flies away once the player touches it. After timeDelay it also turns
/// on brickFake and asks for a tutorial prompt.
/// </summary>
public class FlyBrick : MonoBehaviour
{
    [Header("Spine Skeleton Animation")]
    [SerializeField] private SkeletonAnimation skeleton;
    private string anim_Idle = "hide";
    private string anim_In = "open";
    private string anim_Out = "close";
    private string anim_Shake = "shake";

    [Header("Brick Collider Settings")]
    [SerializeField] private BoxCollider2D box;

    [Header("Time Settings")]
    [SerializeField] private float timeDelay;

    [SerializeField] private float offsetY;
    [SerializeField] private GameObject brickFake;

    private string currentAnimName;
    private bool checkTrigger;
    private bool isVisible;

    // Unity lifecycle: Called when script starts
    private void Start()
    {
        SetAnimation(anim_Idle); // Set default idle animation
    }

    // Called when the object becomes visible to any camera
    void OnBecameVisible()
    {
        isVisible = true;
    }

    // Called when the object is no longer visible to any camera
    void OnBecameInvisible()
    {
        isVisible = false;
    }

    #region PUBLIC FUNCTIONS

    /// <summary>
    /// Sets a new animation on the Spine skeleton.
    /// </summary>
    public void SetAnimation(string name, bool loop = true, float time = 1f, Action _callBack = null)
    {
        // A repeated call with the current name does nothing, so it neither restarts the clip nor
        // adds another callback.
        if (currentAnimName == name) return; // Avoid setting the same animation repeatedly
        var entry = this.skeleton.AnimationState.SetAnimation(0, name, loop);
        entry.TimeScale = time; // Set animation with speed control

        // If a callback is assigned, listen for this animation's completion
        if (_callBack != null)
        {
            entry.Complete += delegate (Spine.TrackEntry trackEntry) { _callBack(); };
        }

        currentAnimName = name; // Update current animation name
    }

    #endregion

    #region COLLIDER

    /// <summary>
    /// Handles collider interactions with the player.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            StartCoroutine(SetAnimShake());
        }
    }

    /// <summary>
    /// Shake animation first, then fly out animation.
    /// </summary>
    private IEnumerator SetAnimShake()
    {
        // Shake plays once at normal speed. When it completes, close plays once at 0.6 speed.
        SetAnimation(anim_Shake, false, 1f, () => SetAnimation(anim_Out, false, 0.6f, null));
        // This is a realtime wait, so the fake brick still appears after timeDelay while
        // Time.timeScale is 0 or slowed.
        yield return new WaitForSecondsRealtime(timeDelay);
        // Because of the active check, the fake brick and the tutorial prompt happen only on the
        // first touch.
        if (!brickFake.activeInHierarchy)
        {
            brickFake.SetActive(true);
            WhitePointTutorial.instance.OnTutorial();

        }
    }
    #endregion
}
