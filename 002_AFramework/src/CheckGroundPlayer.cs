/*
 * Tells the FireController whether this object's 2D trigger overlaps a collider on a ground-mask
 * layer: ground on and air off on enter, ground re-set while overlapping, and the reverse on exit.
 */
using UnityEngine;

public class CheckGroundPlayer : MonoBehaviour
{
	[SerializeField]
    private FireController fireController;

    [SerializeField]
    private LayerMask m_WhatIsGround;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (IsGround(coll))
        {
            fireController.SetCheckGround(true);
            fireController.SetCheckOnAir(false);
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (IsGround(coll))
        {
            // Only ground is set here; the air flag is left as it is.
            fireController.SetCheckGround(true);
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (IsGround(coll))
        {
            fireController.SetCheckGround(false);
            fireController.SetCheckOnAir(true);
        }
    }

    private bool IsGround(Collider2D coll)
    {
        // A collider on layer 8 gives the bit 1 << 8 = 256, which counts as ground only if the
        // mask includes layer 8.
        return (m_WhatIsGround.value & (1 << coll.gameObject.layer)) != 0;
    }
}
