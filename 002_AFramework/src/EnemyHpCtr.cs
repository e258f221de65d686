using System.Collections;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// An enemy's HP: a hit takes its damage and flashes the enemy red; at zero the enemy's
/// controller gets SetPostEventDead.
/// </summary>
public class EnemyHpCtr : MonoBehaviour
{
    [SerializeField]
    private int hp = 1;

    public int Hp
    {
        get
        {
            return this.hp;
        }
    }

    public void HpDown(int dame, EnemyName enemyName, Vector3 txtPos, object[] _value)
    {
        if (this.hp <= 0)
        {
            return;
        }
        this.hp = Mathf.Max(0, this.hp - dame);
        base.StartCoroutine(this.ShowHit());
        if (this.hp == 0)
        {
            base.SendMessage("SetPostEventDead", SendMessageOptions.DontRequireReceiver);
        }
    }

    private IEnumerator ShowHit()
    {
        SkeletonAnimation skeleton = base.GetComponentInChildren<SkeletonAnimation>();
        if (skeleton == null)
        {
            yield break;
        }
        skeleton.skeleton.G = 0f;
        skeleton.skeleton.B = 0f;
        yield return new WaitForSeconds(0.1f);
        skeleton.skeleton.G = 1f;
        skeleton.skeleton.B = 1f;
    }
}
