using System;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

public class gatCan : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
	}

	private IEnumerator StartCinematics()
	{
		return null;
	}

	private void NextSound()
	{
	}

	/// <summary>
	/// Private but serialized, so this is assigned in the Inspector while other scripts cannot set
	/// it.
	/// </summary>
	[SerializeField]
	private ProCamera2DCinematics proCamera2DCinematics;

	/// <summary>
	/// This field hides the obsolete Component.rigidbody2D property of the same name and stays null
	/// until assigned.
	/// </summary>
	private Rigidbody2D rigidbody2D;

	/// <summary>
	/// Only the Inspector clamps this to -10..10; values set from code are not limited.
	/// </summary>
	[Range(-10f, 10f)]
	public float speedMove;

	private bool canSound;

	private bool canSet;

	private bool showCinematics;

	public GameObject Rope;

	public Transform pos1;

	public Transform pos2;

	public GameObject guong;
}
