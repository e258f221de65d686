using UnityEngine;


public class EffDouJumpBoss : MonoBehaviour
{
	[SerializeField]
	private Rigidbody2D rb2;
}
