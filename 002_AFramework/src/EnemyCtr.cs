using UnityEngine;

/// <summary>
/// What an enemy shares with the controller of its kind: the die animation, the direction it
/// moves (0 stops it), where its hit shows, its end point and whether it is in its second phase.
/// </summary>
public class EnemyCtr : MonoBehaviour
{
    public string anim_die;

    public int curDir;

    public Transform hpDown;

    public bool isPhase2;

    public Transform transEndMove;

    public Transform txtEff;

    /// <summary>
    /// Finds the anchor hit texts show at: the child TxtPos of TxtPosAll.
    /// </summary>
    public void GetTxtEff()
    {
        if (this.txtEff == null)
        {
            this.txtEff = EnemyHit.TxtEff(base.transform);
        }
    }
}
