/*
 * Keys that name each prefab kept in the object pool, including death and revive effects, bullets,
 * explosions, text pop-ups, pickups and boss effects.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public enum NamePrefabPool
{
    /// <summary>
    /// Values count up from 0 in the order listed. Unity stores enum fields as these ints, so
    /// inserting or reordering members changes which prefab a saved PoolingInfo points to.
    /// </summary>
    DeadFireVFX,
    DeadIceVFX,
    StarReviveFireVFX,
    StarReviveIceVFX,
    ChangeCharacterVFX,
    SmokeRuns,
    BombEnemyE3,
    Bullet,
    BombVFX,
    BoomPoisonExplosionVFX,
    BulletE8,
    ExplosionBulletE8,
    TXTEFF_Acid,
    TXTEFF_Cool,
    TXTEFF_CrushDown,
    TXTEFF_NiceHit,
    TXTEFF_Good,
    Axe_Boss,
    BulletB3,
    ExplosionBulletB3,
    EnchanctB3,
    Coin,
    MagnetNormal,
    HeartNormal,
    HeathAttack,
    CoinPackChest,
    SwordHit,
    KeyBoss,
    Crack,
    WindSlash,
    ChestOpen,
    SwordAdsNormal,
    SmokeJump2,
    SmokeJump1,
    EffValueCoin,
    RockFallBreak,
    VFXFireBoss7,
    VFXBoomBoss7,
    VFXBoomBoss9,
    VFXLightningBoss9,
    BananaBoss8,
    EffBanana,
    CoinItemCollectVFX,
    HeartItemCollectVFX,
    MagnetItemCollectVFX,
    KeyRedCollectVFX,
    GemCollectVFX
}
