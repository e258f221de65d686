using UnityEngine;

public class TriggerAttackSwordPlayer : MonoBehaviour
{
    [SerializeField]
    private bool checkAttack1=false;
    /// <summary>
    /// Called only if a trigger Collider2D is involved and one of the two objects has a
    /// Rigidbody2D.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
    }
}
