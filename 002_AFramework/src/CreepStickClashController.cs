using UnityEngine;

/// <summary>
/// The creep a level's first steps are fought against.
/// </summary>
public class CreepStickClashController : EnemyStickClashController
{
    public override void Fight()
    {
        SetActive(true);
        EnemyAttackAnim();
    }

    /// <summary>
    /// Back to idle with a new skin for the coming step.
    /// </summary>
    public override void DelayFightNextStep()
    {
        RandomSkinID();
        enemyAnimationController.SetAnimationWithLoop(SpineAnimationName.ANIMATION_IDLERIGHT, true);
    }

    protected override void EnemyAttackAnim()
    {
        enemyAnimationController.SetAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHT, false);
    }

    /// <summary>
    /// Creep skins are 1 and 2.
    /// </summary>
    public override void RandomSkinID()
    {
        GameStickClashManager.Instance.creepSkinData.currentSkin = Random.Range(1, 3);
    }
}
