using UnityEngine;

public class CheckGroundPlayer : MonoBehaviour
{
	[SerializeField]
    private FireController fireController;

    [SerializeField]
    private LayerMask m_WhatIsGround;

    /// <summary>
    /// Unity calls these trigger handlers only when a 2D collider involved is a trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {

    }

    private void OnTriggerStay2D(Collider2D coll)
    {
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
		
    }
}
