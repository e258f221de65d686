using System;
using Spine;
using Spine.Unity;
using UnityEngine;

public class FixedWheelController : MonoBehaviour
{
	[SerializeField] private float movingSpeed;
	[SerializeField] private Renderer chains;
	[SerializeField] private Transform fixedWheelRight;
	[SerializeField] private RopeElevator ropeLeft;
	[SerializeField] private bool isLeft;
	/// <summary>
	/// Public delegate field: any script can replace or invoke it, and handlers receive a Vector2.
	/// </summary>
	public Action<Vector2> OnElevatorMovement;
	private void OnEnable()
	{
	}
	private void OnDisable()
	{
	}
	private void OnElevatorMoving(Vector2 dir)
	{
	}
}
