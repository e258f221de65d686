using UnityEngine;

/// <summary>
/// The boss fought on a level's last step.
/// </summary>
public class BossStickClashController : EnemyStickClashController
{
    public override void Fight()
    {
        SetActive(true);
        EnemyAttackAnim();
    }

    public override void DelayFightNextStep()
    {
        RandomSkinID();
        enemyAnimationController.SetAnimationWithLoop(SpineAnimationName.ANIMATION_IDLERIGHTBOSS, true);
    }

    protected override void EnemyAttackAnim()
    {
        enemyAnimationController.SetAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHTBOSS, false);
    }

    /// <summary>
    /// Boss skins are 1 and 2, as the creep's.
    /// </summary>
    public override void RandomSkinID()
    {
        GameStickClashManager.Instance.creepSkinData.currentSkin = Random.Range(1, 3);
    }
}
