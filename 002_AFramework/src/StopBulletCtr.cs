using UnityEngine;

/// <summary>
/// The player's bullet: its Type decides the damage it does; once checkDes is set by what it hit,
/// it is gone the next frame.
/// </summary>
public class StopBulletCtr : MonoBehaviour
{
    public BulletType Type;

    public bool checkDes;

    private void Update()
    {
        if (this.checkDes)
        {
            this.checkDes = false;
            base.gameObject.SetActive(false);
        }
    }
}
