/*
 * A treasure chest UI. On enable it hides the reward, plays the close animation and, 0.9 seconds
 * later, the open-idle one. OpenChest works once per component, because hasOpen is never reset. It
 * plays the open animation, and when that completes it clears UIManager's chest flag, unpauses the
 * game, scales the reward panel up from zero over 0.3 seconds and grants the reward named by
 * rewardType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class ItemBoxOpenChest : MonoBehaviour
{
    #region Variable
    [Header("SPINE ANIMATION")]
    [SerializeField] private SkeletonGraphic skeletonBox;
    [SerializeField, SpineAnimation()] private string anim_Close;
    [SerializeField, SpineAnimation()] private string anim_Open;
    [SerializeField, SpineAnimation()] private string anim_OpenIdle;

    [Header("OBJECTS")] [SerializeField] private RectTransform objReward;
    [SerializeField] private GameObject objCoinReward, objHeartReward, objMagnetReward, objSkinReward, objSwordReward;
    [SerializeField] private StaticValue.privateChest rewardType = StaticValue.privateChest.coin;
    private bool hasOpen;

    #endregion

    #region Unity Ingame

    void OnEnable()
    {
        this.SetupShow();
    }

    void SetupShow()
    {
        this.objReward.gameObject.SetActive(false);
        StartCoroutine(this.SetAnimStart());
    }

    IEnumerator SetAnimStart()
    {
        // The 0.9-second wait is fixed, so it does not depend on how long the close animation
        // runs.
        this.SetAnimBox(anim_Close, false);
        yield return new WaitForSeconds(0.9f);
        this.SetAnimBox(anim_OpenIdle, false);
    }

    private void SetAnimBox(string anim, bool loop, Action _callBack = null)
    {
        var trackEntry = this.skeletonBox.AnimationState.SetAnimation(0, anim, loop);
        // With loop false, Complete fires once, when the track reaches its end, and that is when
        // the callback runs.
        trackEntry.Complete += delegate(TrackEntry track)
        {
            if (_callBack != null)
                _callBack();
        };
    }

    #endregion

    public void OpenChest()
    {
        if (this.hasOpen == false)
        {
            this.hasOpen = true;
            // The cast passes the enum's number, and ShowRewardChest turns it back into the enum
            // to read its name.
            StartCoroutine(this.ShowRewardChest((int)this.rewardType, 10));
        }
    }

    /// <summary>
    /// The enum name decides the reward, the chest's rewardType here. Only "coin" and "health"
    /// grant anything, and other names show the panel empty. The value is always 10 here.
    /// </summary>
    IEnumerator ShowRewardChest(int indexType, int value)
    {
        this.SetAnimBox(this.anim_Open, false, () =>
        {
            UIManager._instance.uiChest = false;
            UIManager._instance.UnPauseGame();
            this.objReward.gameObject.SetActive(true);
            this.objReward.transform.localScale = Vector3.zero;
            this.objReward.DOScale(Vector3.one, 0.3f);
            string key = ((StaticValue.privateChest)indexType).ToString();
            if (key == "coin")
            {
                this.objCoinReward.SetActive(true);
                StaticValue.AddCoins(value, true, true);
                EventController.OnSFX(ZalnorioConstants.SFX_COLLECT_COIN);
                EventController.SetIntAnalytic(ZalnorioConstants.COIN_ADD, value, "treasure");
            }
            else if (key == "health")
            {
                this.objHeartReward.SetActive(true);
                StaticValue.AddHeart(value, true, true);
                EventController.OnSFX(ZalnorioConstants.SFX_COLLECT_GAIN);
                EventController.SetIntAnalytic(ZalnorioConstants.HEART_ADD, value, "treasure");
            }
        });
        // The three-second wait only ends the coroutine. The reward is granted in the completion
        // callback, not after the wait.
        yield return new WaitForSeconds(3f);
    }
}
