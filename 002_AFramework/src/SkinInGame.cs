/*
 * A skin pickup that, when touched by an object tagged Spider, asks the player controller to grant
 * the skin at skinIndex and plays the matching Spine animation. Awake sets up the item animation
 * and starts it on Idle. SetSkinPlayer clears the hat and hand attachments on the player skeleton
 * and records the skin currently in use.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class SkinInGame : MonoBehaviour
{
    public SkeletonAnimation itemSkeleton;

    public SkeletonAnimation boySkeleton;

    [SerializeField]
    private int skinIndex;

    [SerializeField]
    private SpriteRenderer playerAvatar;

    [SerializeField]
    private Sprite[] avatarSprites;

    private void Awake()
    {
        this.SetItemAnim();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Spider") && PlayerController.ShareInstance != null)
        {
            // Only a skin not owned yet is given.
            if (!PlayerController.ShareInstance.dictSkin.ElementAt(this.skinIndex).Value.unlocked)
            {
                // The skin animation starts before the result is known. The callback then sets it
                // again on success or swaps it for Idle.
                this.SetAnimation(this.skinIndex.ToString(), true, 3f, false);
                PlayerController.ShareInstance.PlayerAction_AfterSkinCollected(this.skinIndex, this.playerAvatar.sprite, delegate (bool success)
                {
                    if (success)
                    {
                        this.SetAnimation(this.skinIndex.ToString(), true, 3f, false);
                        return;
                    }
                    this.SetAnimation("Idle", true, 3f, false);
                });
                return;
            }
            // Touching a skin that is already unlocked just resets the item to Idle.
            this.SetAnimation("Idle", true, 3f, false);
        }
    }

    private void SetItemAnim()
    {
        if (this.itemSkeleton == null)
        {
            if (base.transform.GetChild(0) != null)
            {
                this.itemSkeleton = base.transform.GetChild(0).GetComponent<SkeletonAnimation>();
            }
            if (this.itemSkeleton == null)
            {
                return;
            }
        }
        this.SetAnimation("Idle", true, 3f, false);
    }

    private IEnumerator SetSkinPlayer()
    {
        // Picks the first skin that is both unlocked and marked using1, in dictionary order.
        PlayerController.Skin skin = PlayerController.ShareInstance.dictSkin.FirstOrDefault(x => x.Value.unlocked && x.Value.using1).Value;
        if (this.boySkeleton == null)
        {
            // Falls back to the game controller's spider skeleton when none was assigned.
            this.boySkeleton = GameController.ShareInstance.spiderSkeleton;
        }
        if (this.boySkeleton != null)
        {
            // Each hat and hand name is built as SKIN_SKINZ_value, and passing null as the
            // attachment clears that slot on the player skeleton.
            for (int i = 0; i < Enum.GetValues(typeof(SpineModel.HatZ)).Length; i++)
            {
                this.boySkeleton.Skeleton.SetAttachment(PlayerController.SKIN + "_" + SpineModel.SKINZ + "_" + ((SpineModel.HatZ)i).ToString(), null);
            }
            for (int i = 0; i < Enum.GetValues(typeof(SpineModel.HandZ)).Length; i++)
            {
                this.boySkeleton.Skeleton.SetAttachment(PlayerController.SKIN + "_" + SpineModel.SKINZ + "_" + ((SpineModel.HandZ)i).ToString(), null);
            }
        }
        PlayerController.ShareInstance.currentSkin = skin.name;
        yield break;
    }

    public void SetAnimation(string name, bool loop, float timeScale = 1f, bool forMagnetActive = false)
    {
        this.itemSkeleton.state.SetAnimation(0, name, loop).TimeScale = timeScale;
    }
}
