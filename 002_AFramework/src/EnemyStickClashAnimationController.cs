/*
 * Drives a Spine-rendered stick fighter: it picks a skin at start, plays named animations on track
 * 0, runs one random timed attack per request, and fades the skeleton's tint alpha. Start sets the
 * skin and a looping idle, then Update steps the fade each frame, in the direction SetFade last
 * chose. SetAlpha overwrites alphaSkeleton after a short delay, and any running fade continues
 * from the new value. Animation calls ignore names missing from the skeleton data, and
 * currentAnimationState holds the last one started so SetAnimation can skip repeats.
 */
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class EnemyStickClashAnimationController : MonoBehaviour
{
    public string nameChar;
    public SkeletonAnimation playerSkeleton;
    /// <summary>
    /// Last animation name started by either setter; SetAnimation compares against it so it does
    /// not restart a running animation.
    /// </summary>
    private string currentAnimationState;

    [Range(0f, 1f)]
    public float alphaSkeleton;
    private bool fadeInAlpha;
    private bool fadeOutAlpha;
    private float speedFade;

    private void Start()
    {
        // The fade moves alpha by one 30th each frame, so a full fade takes 30 frames.
        speedFade = 1f / 30f;
        SetSkinPlayer();
        // The boss check here uses this component's nameChar, while SetRandomAttackAnimation
        // checks the challenge setting instead.
        if (nameChar == Constants.Fight.STICKER_NAME_LIST[Constants.Fight.ID_BOSS])
            SetAnimation(SpineAnimationName.ANIMATION_IDLERIGHTBOSS, true);
        else
            SetAnimation(SpineAnimationName.ANIMATION_IDLERIGHT, true);
    }

    private void Update()
    {
        SetFadeAlphaSkeleton();
    }

    public void SetSkinPlayer()
    {
        // With no character in the challenge setting, the skin comes from nameChar and that
        // fighter's upgrade level (index 0 for StickMan, 1 for StickWomen); otherwise both
        // character and skin id come from the challenge setting. Names are prefix, slash, number,
        // e.g. STICK_MAN1 + "/" + 2; any other name leaves the skin as it is.
        if (ApiController.Ins.challengeSetting.stick_character == null)
        {
            switch (nameChar)
            {
                case "StickMan":
                    playerSkeleton.skeleton.SetSkin(Constants.Fight.SkinCharSpinePlayer.STICK_MAN1 + "/" + ConfigController.Instance.currentUpgradePlayer[0].ToString());
                    break;

                case "StickWomen":
                    playerSkeleton.skeleton.SetSkin(Constants.Fight.SkinCharSpinePlayer.STICK_WOMEN1 + "/" + ConfigController.Instance.currentUpgradePlayer[1].ToString());

                    break;
            }
        }
        else
        {
            switch (ApiController.Ins.challengeSetting.stick_character)
            {
                case "StickMan":
                    playerSkeleton.skeleton.SetSkin(Constants.Fight.SkinCharSpinePlayer.STICK_MAN1 + "/" + ApiController.Ins.challengeSetting.skin_stick_id.ToString());
                    break;

                case "StickWomen":
                    playerSkeleton.skeleton.SetSkin(Constants.Fight.SkinCharSpinePlayer.STICK_WOMEN1 + "/" + ApiController.Ins.challengeSetting.skin_stick_id.ToString());
                    break;
            }
        }
    }

    public void PushFromWall()
    {
        // Setting x scale to -1 mirrors the fighter; calling again keeps it mirrored rather than
        // flipping back.
        transform.localScale = new Vector3(-1f, 1f, 1f);
    }

    public void SetAnimation(string name, bool loop, float time = 1f, bool forMagnetActive = false)
    {
        if (currentAnimationState == name)
            return;

        // A name missing from the skeleton data leaves both the playing animation and
        // currentAnimationState untouched.
        for (int i = 0; i < playerSkeleton.skeleton.Data.Animations.Count; i++)
        {
            if (playerSkeleton.skeleton.Data.Animations.Items[i].Name == name)
            {
                playerSkeleton.AnimationState.SetAnimation(0, name, loop);
                currentAnimationState = name;
            }
        }
    }

    public void SetAnimationWithLoop(string name, bool loop, float time = 1f)
    {
        // Same lookup as SetAnimation but without the repeat check, so the same name restarts from
        // its beginning.
        for (int i = 0; i < playerSkeleton.skeleton.Data.Animations.Count; i++)
        {
            if (playerSkeleton.skeleton.Data.Animations.Items[i].Name == name)
            {
                playerSkeleton.AnimationState.SetAnimation(0, name, loop);
                currentAnimationState = name;
            }
        }
    }

    public float GetTimeDurationAnimation(string name)
    {
        // Stays 0 when no animation has this name, so callers waiting on it do not wait for a real
        // duration.
        float timeDuration = 0f;
        for (int i = 0; i < playerSkeleton.skeleton.Data.Animations.Count; i++)
        {
            if (playerSkeleton.skeleton.Data.Animations.Items[i].Name == name)
            {
                timeDuration = playerSkeleton.skeleton.Data.Animations.Items[i].Duration;
            }
        }
        return timeDuration;
    }

    private void SetFadeAlphaSkeleton()
    {
        // Once alpha and the skeleton's tint reach 1 this returns early, unless a fade-out is asked
        // for, so no further tint is applied until alpha drops below 1 again.
        if (alphaSkeleton >= 1f && playerSkeleton.Skeleton.A >= 1f && !fadeOutAlpha)
            return;

        if (fadeInAlpha)
        {
            alphaSkeleton += speedFade;
        }

        if (fadeOutAlpha)
        {
            // Fade-out is clamped at 0, while fade-in stops only through the early return once
            // alpha reaches 1.
            alphaSkeleton = Mathf.Max(alphaSkeleton - speedFade, 0f);
        }
        playerSkeleton.Skeleton.SetColor(new Color(1, 1, 1, alphaSkeleton));
    }

    public void SetFade(bool isFadeIn)
    {
        // The flags are exclusive and stay set, so the fade keeps moving that way every frame
        // until this is called again.
        fadeInAlpha = isFadeIn;
        fadeOutAlpha = !isFadeIn;
    }

    public void SetAlpha(float value)
    {
        // Stopping by name works because the coroutine is started by name; a repeat call cancels a
        // pending one so only the latest value lands.
        StopCoroutine(nameof(WaitSetAlpha));
        StartCoroutine(nameof(WaitSetAlpha), value);
    }

    private IEnumerator WaitSetAlpha(float value)
    {
        // Alpha is forced to 0 at end of frame, then set to the target 1/30 s later.
        yield return new WaitForEndOfFrame();
        alphaSkeleton = 0f;

        yield return new WaitForSeconds(1f / 30f);
        alphaSkeleton = value;
    }

    private IEnumerator RandomEnemyAttackAnimation()
    {
        float timeDelayRandomAttack = Random.Range(Constants.Limits.MIN_TIMEDELAY_RANDOM_ATTACK_ANIMATION, Constants.Limits.MAX_TIMEDELAY_RANDOM_ATTACK_ANIMATION);
        yield return new WaitForSeconds(timeDelayRandomAttack);

        // Integer Random.Range excludes its upper bound, so this yields 0, 1 or 2: two attacks or
        // a non-looping idle, each one in three.
        int rollNumberAnimation = Random.Range(0, 3);
        switch (rollNumberAnimation)
        {
            case 0:
                SetAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHT, false);
                yield return new WaitForSeconds(GetTimeDurationAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHT));
                break;

            case 1:
                SetAnimation(SpineAnimationName.ANIMATION_ATTACK_MIDDLERIGHT, false);
                yield return new WaitForSeconds(GetTimeDurationAnimation(SpineAnimationName.ANIMATION_ATTACK_MIDDLERIGHT));
                break;

            default:
                SetAnimation(SpineAnimationName.ANIMATION_IDLERIGHT, false);
                break;
        }
    }

    private IEnumerator RandomBossAttackAnimation()
    {
        float timeDelayRandomAttack = Random.Range(Constants.Limits.MIN_TIMEDELAY_RANDOM_ATTACK_ANIMATION_BOSS, Constants.Limits.MAX_TIMEDELAY_RANDOM_ATTACK_ANIMATION_BOSS);
        yield return new WaitForSeconds(timeDelayRandomAttack);

        // Range(0, 2) yields 0 or 1, so the boss picks one of its two attacks with even odds.
        int rollNumberAnimation = Random.Range(0, 2);
        switch (rollNumberAnimation)
        {
            case 0:
                SetAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHTBOSS, false);
                yield return new WaitForSeconds(GetTimeDurationAnimation(SpineAnimationName.ANIMATION_ATTACK30RIGHTBOSS));
                break;

            case 1:
                SetAnimation(SpineAnimationName.ANIMATION_ATTACKMIDDLERIGHTBOSS, false);
                yield return new WaitForSeconds(GetTimeDurationAnimation(SpineAnimationName.ANIMATION_ATTACKMIDDLERIGHTBOSS));
                break;

            default:
                SetAnimation(SpineAnimationName.ANIMATION_IDLERIGHTBOSS, false);
                break;
        }
    }

    //attack by time
    public void SetRandomAttackAnimation(bool active)
    {
        if (!active)
            return;

        if (ApiController.Ins.challengeSetting.stick_character == Constants.Fight.STICKER_NAME_LIST[Constants.Fight.ID_BOSS])
            StartCoroutine(RandomBossAttackAnimation());
        else
            StartCoroutine(RandomEnemyAttackAnimation());
    }
}
