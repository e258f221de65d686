/*
 * Runs the gem-chest reward popup through a Spine skeleton. Each time the popup is enabled it
 * hides the gems, head skin and close button, plays an opening animation chosen by idSkinReward,
 * and after 0.5 s switches to the "odpowiedz" animation. The "happy" event on that animation
 * reveals and shakes the three gems and shows the head skin and the close button. SetAnimation
 * ignores a repeat of the current name and disables the skeleton 3 s later. On disable, "Close" is
 * played and the event handler is removed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Spine;

public class GemCompleted : SingletonMonoBehaviour<GemCompleted>
{
    [Header("open chest count")]
    public int openCount = 0;
    public int idSkinReward = 0;
    public int idSwordReward = 0;
    [HideInInspector] public int[] coinRewardValues = new int[3] {80, 120, 160};
    [HideInInspector] public int[] heartRewardValues = new int[3] {300, 500, 700};
    [HideInInspector] public int[] magnetRewardValues = new int[3] {300, 500, 700};
    
    [Header("Response animation")]
    [SerializeField] private SkeletonGraphic skeletonSkin;
    [SerializeField] private GameObject headSkin;
    [SerializeField] private GameObject btnClose;
    
    [Header("Gems")]
    [SerializeField] private GameObject gem1;
    [Header("Gem 2")]
    [SerializeField] private GameObject gem2;
    [Header("Gem 3")]
    [SerializeField] private GameObject gem3;

    [Header("Choose")]
    [SerializeField] private GameObject txt_Chose;
    [SerializeField] private GameObject btn_AdsGem;

    /// <summary>
    /// Last name passed to SetAnimation; PlayAnimOpening sets animations directly and does not
    /// update it.
    /// </summary>
    private string currentAnim;

    private void OnEnable()
    {
        
        StartCoroutine(SetSkinPrizes());
        // The handler is attached only when the skeleton already has an AnimationState, and
        // removed under the same check in OnDisable.
        if (skeletonSkin.AnimationState != null)
                skeletonSkin.AnimationState.Event += HandleAnimationStateEvent;
    }

    private void OnDisable()
    {
        // The object is inactive at this point, so SetAnimation starts no disable coroutine here.
        SetAnimation("Close", false);
        if (skeletonSkin.AnimationState != null)
                skeletonSkin.AnimationState.Event -= HandleAnimationStateEvent;
    }

    private void HandleAnimationStateEvent (TrackEntry trackEntry, Spine.Event e) {
        // Only events from the entry whose string form is "odpowiedz" are handled; events from
        // other animations are ignored.
        if(trackEntry.ToString().Equals("odpowiedz"))
        {
            switch (e.Data.Name)
            {
                case "happy":
                    gem1.SetActive(true);
                    gem1.GetComponent<Vibrating>().Vibrate();
                    gem2.SetActive(true);
                    gem2.GetComponent<Vibrating>().Vibrate();
                    gem3.SetActive(true);
                    gem3.GetComponent<Vibrating>().Vibrate();
                    headSkin.SetActive(true);
                    btnClose.SetActive(true);
                    break;
            }
        }
    }
    /// <summary>
    /// Shows the first value gems, and the choice prompt while there is a gem to choose.
    /// </summary>
    private void SetShowGem(int value)
    {
        // Example: value 2 shows gem1 and gem2, hides gem3 and shows the prompt and ad button; 0
        // hides all of them.
        gem1.SetActive(value >= 1);
        gem2.SetActive(value >= 2);
        gem3.SetActive(value >= 3);
        txt_Chose.SetActive(value > 0);
        btn_AdsGem.SetActive(value > 0);
    }

    public void HideGem()
    {
        txt_Chose.SetActive(false);
        btn_AdsGem.SetActive(false);
    }

    private IEnumerator SetSkinPrizes()
    {
        // SetShowGem(0) already hides the gems and the prompt; the gem lines after it repeat that
        // and also hide the head skin and the close button.
        SetShowGem(0);
        gem1.SetActive(false);
        gem2.SetActive(false);
        gem3.SetActive(false);
        headSkin.SetActive(false);
        btnClose.SetActive(false);
        PlayAnimOpening();
        // The reward skin index is handed to the head skin before it is shown by the "happy"
        // event.
        headSkin.GetComponent<HeadSkinCompleted>().indexSkin = idSkinReward;
        yield return new WaitForSeconds(0.5f);
        // Replaces the opening animation on track 0 after half a second; the "happy" event of this
        // animation reveals the rewards.
        SetAnimation("odpowiedz", false, 1f, () =>
        {
        });
    }

    

    public void GetKeyChest()
    {
        // Same hiding as HideGem, plus the win coins are shown.
        WinCoinManager.Instance.ShowWinCoin();
        txt_Chose.SetActive(false);
        btn_AdsGem.SetActive(false);
        
    }
    public void ClosePopup()
    {
        // Closing the popup respawns through GameController instead of deactivating this object.
        GameController.instance.ReSpawn();
    }


    public void SetAnimation(string name, bool loop, float time = 1f, System.Action _callBack = null)
    {
        // A repeated name returns before anything changes, so its callback is not attached again
        // and no new disable timer starts.
        if (name.Equals(currentAnim))
        {
            return;
        }
        TrackEntry entry = skeletonSkin.AnimationState.SetAnimation(0, name,loop);
        // Complete fires each time the entry finishes, once per cycle for a looping animation.
        entry.Complete += trackEntry =>
        {
            if (_callBack != null) _callBack();
        };
        currentAnim = name;
        // The skeleton is disabled 3 s after each call made while the popup is open;
        // PlayAnimOpening re-enables it.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DisableSkeletonLater());
        }
    }
    
    private IEnumerator DisableSkeletonLater()
    {
        yield return new WaitForSeconds(3f);
        skeletonSkin.enabled = false;
    }

    private void PlayAnimOpening()
    {
        // Re-enables the skeleton that DisableSkeletonLater may have turned off.
        skeletonSkin.enabled = true;
        // Reward ids 0 to 3 pick "Opening" to "Opening-4"; any other id leaves the current
        // animation on the enabled skeleton.
        switch (idSkinReward)
        {
            case 0:
                skeletonSkin.AnimationState.SetAnimation(0, "Opening", false);
                break;
            case 1:
                skeletonSkin.AnimationState.SetAnimation(0, "Opening-2", false);
                break;
            case 2:
                skeletonSkin.AnimationState.SetAnimation(0, "Opening-3", false);
                break;
            case 3:
                skeletonSkin.AnimationState.SetAnimation(0, "Opening-4", false);
                break;
        }
    }
}
