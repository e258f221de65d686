/*
 * Base for an enemy in the clash fight: subclasses supply the fight steps, attack animation and
 * skin choice, while this class resets the enemy between rounds, ends the run on a loss and places
 * its shadow. Init should run before ActiveShadow, because it records the shadow start position
 * that each later placement offsets from. Each reset raises the shared run counter and refreshes
 * its text and progress bar; a loss sets that counter back to 0, stops play and shows the lose
 * popup.
 */
using DG.Tweening;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;

public abstract class EnemyStickClashController : MonoBehaviour
{
    [SerializeField] protected EnemyStickClashStats enemyStat;
    [SerializeField] protected EnemyStickClashAnimationController enemyAnimationController;
    protected bool isActive;
    public float posMoveXAttack;
    protected Vector2 startPos;

    [SerializeField] GameObject shadowFakeObj;
    private Vector2 startShadowPos;
    [SerializeField] private TextMeshPro fight360Text;

    public abstract void Fight();
    public abstract void DelayFightNextStep();
    protected abstract void EnemyAttackAnim();
    public abstract void RandomSkinID();

    public void Init()
    {
        enemyStat.ResetHealth();
        ResetOriginal();
        enemyStat.currentStepFight = Constants.Fight.CLASH_FIGHT;

        isActive = false;
        startShadowPos = shadowFakeObj.transform.position;
    }

    public void SetActive(bool value)
    {
        isActive = value;
    }

    protected void ResetOriginal()
    {
        isActive = false;
        enemyStat.currentStepFight = Constants.Fight.CLASH_FIGHT;
        ApiController.Ins.currentLvNumberFight360++;
        EventController.ChageProssessBarFight?.Invoke();
        ShowText360Fight(ApiController.Ins.currentLvNumberFight360);
    }

    private void Win()
    {
        Debug.Log("You Winnnnnnnnn");
        SetNextStep();
    }

    private void Lose()
    {
        Debug.Log("You Losssssssssssss");
        Vibration.VibratePop();
        SoundManager.Ins.PlaySound(SoundManager.Ins.lose);
        CameraFollow.current.IsFighting(false);
        GameController.current.isPlaying = false;
        FightController.Instance.IsAnimation360AttackActive(false);
        ApiController.Ins.currentLvNumberFight360 = 0;
        EventController.ChageProssessBarSkin?.Invoke();
        UIManager.Ins.LosePopup();
        MapController.Instance.isFightingBoss = false;

        MapController.Instance.blueprint.gameObject.SetActive(false);
        GameController.current.PauseGame();
    }

    private void SetNextStep()
    {
        // Every call advances one level; from LEVEL_LAST_FIGHT the value is first set to
        // LEVEL_ONE_FIGHT, so it ends at LEVEL_ONE_FIGHT + 1.
        if (enemyStat.currentLevelFight == Constants.Fight.LEVEL_LAST_FIGHT)
        {
            //reset to level one
            enemyStat.currentLevelFight = Constants.Fight.LEVEL_ONE_FIGHT;
        }
        enemyStat.currentLevelFight++;
    }

    /// <summary>
    /// Shows the run counter over the enemy, when it has a text for it.
    /// </summary>
    protected void ShowText360Fight(int number)
    {
        if (fight360Text)
        {
            fight360Text.text = number.ToString();
        }
    }

    public void SetAlphaValue(float value)
    {
        enemyAnimationController.SetAlpha(value);
    }

    public void ActiveShadow(bool active)
    {
        shadowFakeObj.SetActive(active);
        SetPosShadowFake();
    }

    protected void SetPosShadowFake()
    {
        // Only x moves: with start x 2 and posMoveXAttack 1.5 the shadow lands at x 3.5, at its
        // recorded height.
        shadowFakeObj.transform.position = new Vector2(startShadowPos.x + posMoveXAttack, startShadowPos.y);
    }
}
