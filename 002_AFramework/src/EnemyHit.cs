using UnityEngine;

/// <summary>
/// What the enemy kinds that keep their health in EnemyHpCtr share: a player's bullet hitting
/// them, read as [enemy name, bullet type, bullet], and their leaving the level.
/// </summary>
public static class EnemyHit
{
    /// <summary>
    /// The bullet is spent and the enemy loses the damage the game gives that bullet against it,
    /// unless it is a tutorial enemy.
    /// </summary>
    public static void Take(MonoBehaviour enemy, EnemyName enemyName, Transform txtEff, object[] value)
    {
        StopBulletCtr bullet = value[2] as StopBulletCtr;
        if (bullet == null)
        {
            return;
        }
        bullet.checkDes = true;
        int damage = GameController.Instance.dameOfBullet(enemyName, (BulletType)value[1]);
        EnemyHpCtr hp = enemy.GetComponent<EnemyHpCtr>();
        if (hp != null && !GameController.Instance.listEnemyInTutorial.Contains(enemy))
        {
            hp.HpDown(damage, enemyName, (txtEff != null) ? txtEff.localPosition : Vector3.zero, value);
        }
    }

    /// <summary>
    /// An enemy that is an item is taken out as one; any other goes back to the item pool.
    /// </summary>
    public static void Disable(GameObject enemy, EnemyName enemyName)
    {
        ItemCtr item = enemy.GetComponent<ItemCtr>();
        if (item != null)
        {
            item.ItemTakenOut();
        }
        else
        {
            GameController.Instance.destroyNormalBox(enemyName, enemy);
            PoolLoader.Instance.PoolItem.despawnObject(enemy);
        }
    }

    /// <summary>
    /// The anchor hit texts show at: the child TxtPos of TxtPosAll, or null.
    /// </summary>
    public static Transform TxtEff(Transform enemy)
    {
        Transform txtPosAll = enemy.Find("TxtPosAll");
        return txtPosAll != null ? txtPosAll.Find("TxtPos") : null;
    }
}
