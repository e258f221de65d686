/*
 * A pickup that, when touched by an object tagged Spider, either grants one of the player's skills
 * or collects a goblin, and shows the outcome through its Spine animation. Awake finds the
 * skeleton and starts it on Idle. On touch, the item switches to the animation named after
 * skillIndex on success and back to Idle otherwise.
 */
using System.Linq;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class SkillInGame : MonoBehaviour
{
    public SkeletonAnimation itemSkeleton;

    [SerializeField]
    private int skillIndex;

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
        if (collision.CompareTag("Spider") && PlayerController.ShareInstance != null && GameController.ShareInstance != null)
        {
            // Indices 0-2 select a skill by position in dictSkill's enumeration order. 3 and up
            // become goblin index skillIndex - 3, so 3 maps to 0.
            if (this.skillIndex < 3)
            {
                // A skill already acquired only resets the item to Idle and is not handed out
                // again.
                if (!PlayerController.ShareInstance.FindSkill(PlayerController.ShareInstance.dictSkill.ElementAt(this.skillIndex).Key).acquired)
                {
                    this.SetAnimation(this.skillIndex.ToString(), true, 3f);
                    PlayerController.ShareInstance.PlayerAction_AfterSkillCollected(this.skillIndex, this.playerAvatar.sprite);
                    return;
                }
                this.SetAnimation("Idle", true, 3f);
                return;
            }
            else
            {
                // The outcome arrives through the callback, so the animation is chosen there
                // rather than straight away.
                GameController.CollectGoblin(this.skillIndex - 3, this.avatarSprites, 1.5f, delegate (bool success)
                {
                    if (success)
                    {
                        this.SetAnimation(this.skillIndex.ToString(), true, 3f);
                        return;
                    }
                    this.SetAnimation("Idle", true, 3f);
                });
            }
        }
    }

    private void SetItemAnim()
    {
        // A skeleton set in the inspector is kept. Otherwise the first child's SkeletonAnimation
        // is used.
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
        this.SetAnimation("Idle", true, 3f);
    }

    /// <summary>
    /// Plays on track 0 at the given time scale. Animation names are the index as text, e.g.
    /// "4".
    /// </summary>
    public void SetAnimation(string name, bool loop, float timeScale = 1f)
    {
        this.itemSkeleton.state.SetAnimation(0, name, loop).TimeScale = timeScale;
    }
}
