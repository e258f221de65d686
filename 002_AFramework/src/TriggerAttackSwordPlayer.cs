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
        // An armed sword hits the player once, and is armed again by the next swing.
        PlayerController player = coll.GetComponent<PlayerController>();
        if (checkAttack1 && player != null)
        {
            checkAttack1 = false;
            player.HitDame(1, transform.position, true);
        }
    }
}
