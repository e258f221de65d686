/*
 * A gun that fires in a loop while the game is InGame. After a random first delay, Shoot plays the
 * idle animation. When that finishes, the shoot animation plays at 1.3× speed, and when that
 * finishes, a bullet is spawned and tweened 18 units upward. When the bullet arrives it despawns,
 * and DelayLoopShoot waits timeDelayShoot before calling Shoot again. With checkFireUnOnBecame
 * set, a gun that is not visible skips the bullet but keeps the cycle going. Leaving InGame ends
 * the loop, because Shoot and DelayLoopShoot then do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class GunController : MonoBehaviour
{
    public float timeDelayShoot;
    public float speedBullet;
    [SerializeField] private Transform posSpawnBullet;
    [SerializeField] private SkeletonAnimation gunSke;
    string currentAnimationState;
    [SerializeField] private bool checkFireUnOnBecame;
    private bool checkFireOnBeCame;

    void Start()
    {
        Invoke("Shoot", BaseHelper.RandomRange(0.5f, 3));
    }

    private void SetAnimation(string nameAnim, bool loop = false, float timeScale = 1, Action _callback = null)
    {
        var trackEntry = gunSke.AnimationState.SetAnimation(0, nameAnim, loop);
        trackEntry.TimeScale = timeScale;
        trackEntry.Complete += delegate(TrackEntry track)
        {
            if (_callback != null)
                _callback();
        };
    }

    private void Shoot()
    {
        if (ZalnorioConstants.GAME_STATE == ZalnorioConstants.GameState.InGame)
        {
            this.SetAnimation(ZalnorioConstants.GUN_IDLE, false, 1,
                this.SetShoot);
        }
    }

    IEnumerator DelayLoopShoot()
    {
        if (ZalnorioConstants.GAME_STATE == ZalnorioConstants.GameState.InGame)
        {
            // The next cycle starts after timeDelayShoot; Shoot checks the game state again then.
            yield return new WaitForSeconds(timeDelayShoot);
            this.Shoot();
        }
    }

    private void SetShoot()
    {
        this.SetAnimation(ZalnorioConstants.GUN_SHOOT, false, 1.3f, this.SpawnBullet);
    }

    private void SpawnBullet()
    {
        if (this.checkFireUnOnBecame && this.checkFireOnBeCame == false)
        {
            StartCoroutine(this.DelayLoopShoot());
            return;
        }

        EventController.OnSFX(ZalnorioConstants.SFX_GL);
        var bullet = SimplePool2.Spawn(UiController.instance.bullet, posSpawnBullet.transform.position,
            Quaternion.identity);
        // SetSpeedBased makes speedBullet a speed in units per second rather than a duration. For
        // example, a speed of 9 covers the 18 units in 2 seconds.
        bullet.transform.DOMoveY(bullet.transform.position.y + 18, speedBullet).SetSpeedBased().SetEase(Ease.Linear).onComplete =
            delegate()
            {
                SimplePool2.Despawn(bullet);
                StartCoroutine(this.DelayLoopShoot());
            };
    }

    private void OnBecameInvisible()
    {
        this.checkFireOnBeCame = false;
    }

    private void OnBecameVisible()
    {
        this.checkFireOnBeCame = true;
    }
}
