/*
 * Turns wheels and scrolls a chain texture in step with a rope elevator: while enabled it listens
 * to ropeLeft's movement event, and each step's vertical part, scaled by movingSpeed, turns this
 * wheel and fixedWheelRight.
 */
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
	public Action<Vector2> OnElevatorMovement;
	private void OnEnable()
	{
		if (this.ropeLeft)
		{
			this.ropeLeft.OnElevatorMovement += this.OnElevatorMoving;
		}
	}
	/// <summary>
	/// Unsubscribing here pairs with OnEnable, so a disabled wheel stops reacting and no handler is
	/// added twice.
	/// </summary>
	private void OnDisable()
	{
		if (this.ropeLeft)
		{
			this.ropeLeft.OnElevatorMovement -= this.OnElevatorMoving;
		}
	}
	/// <summary>
	/// The wheels turn and the chains scroll with the elevator's step; a right-hand wheel turns
	/// the other way.
	/// </summary>
	private void OnElevatorMoving(Vector2 dir)
	{
		// With dir.y 0.5, movingSpeed 4 and isLeft false, turn is -2 degrees.
		float turn = dir.y * this.movingSpeed * (this.isLeft ? 1f : -1f);
		base.transform.Rotate(0f, 0f, turn);
		if (this.fixedWheelRight)
		{
			this.fixedWheelRight.Rotate(0f, 0f, turn);
		}
		if (this.chains)
		{
			// The texture offset shifts by the same turn value used as degrees.
			this.chains.material.mainTextureOffset += new Vector2(0f, turn);
		}
	}
}
