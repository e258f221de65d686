using System;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

public class gatCan : MonoBehaviour
{
	private void Start()
	{
		this.rigidbody2D = base.GetComponent<Rigidbody2D>();
		base.transform.position = this.pos1.position;
		this.canSet = false;
		this.showCinematics = false;
	}

	/// <summary>
	/// A pulled lever goes from pos1 to pos2 at speedMove; there it cuts the rope and, the first
	/// time, plays the camera cinematic.
	/// </summary>
	private void Update()
	{
		if (!this.canSet)
		{
			return;
		}
		base.transform.position = Vector3.MoveTowards(base.transform.position, this.pos2.position, Mathf.Abs(this.speedMove) * Time.deltaTime);
		if (base.transform.position == this.pos2.position)
		{
			this.canSet = false;
			if (this.Rope != null)
			{
				Destroy(this.Rope);
			}
			if (!this.showCinematics)
			{
				this.showCinematics = true;
				base.StartCoroutine(this.StartCinematics());
			}
		}
	}

	/// <summary>
	/// The player pulls the lever.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.CompareTag("Player") && base.transform.position != this.pos2.position)
		{
			this.canSet = true;
		}
	}

	/// <summary>
	/// The game holds still while the camera shows what the cut rope let go.
	/// </summary>
	private IEnumerator StartCinematics()
	{
		GameHandler.FreezeGame(true);
		this.proCamera2DCinematics.Play();
		yield return new WaitForSeconds(2f);
		GameHandler.FreezeGame(false);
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
