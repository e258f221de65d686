using System.Collections.Generic;
using UnityEngine;

// Placeholder until issue 4 (Level session) lands GameController (the enemies also call it as
// GameCtr): only the members the enemies call.
public class GameController : SingletonMonoBehaviour<GameController>
{
    public List<MonoBehaviour> listEnemyInTutorial = new List<MonoBehaviour>();

    // The enemies killed in this level, for its missions.
    public List<GameObject> listEnemyDead = new List<GameObject>();

    [SerializeField] private List<EnemyName> listEnemyBox = new List<EnemyName>();
    [SerializeField] private int dameBullet = 1;

    public int dameOfBullet(EnemyName enemyName, BulletType bulletType)
    {
        return dameBullet;
    }

    public EnemyType typeOfEnemyDead(EnemyName enemyName)
    {
        return listEnemyBox.Contains(enemyName) ? EnemyType.N_Box : EnemyType.N_Enemy;
    }

    public void checkEnemyInstantiable(GameObject enemy, bool isDead)
    {
        if (isDead && !listEnemyDead.Contains(enemy))
        {
            listEnemyDead.Add(enemy);
        }
    }

    public void destroyNormalBox(EnemyName enemyName, GameObject obj)
    {
        PlayerPrefs.SetInt("Kill_" + enemyName, PlayerPrefs.GetInt("Kill_" + enemyName, 0) + 1);
    }
}
