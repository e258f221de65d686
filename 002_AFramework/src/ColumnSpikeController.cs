using DG.Tweening;
using UnityEngine;

public partial class ColumnSpikeController : MonoBehaviour
{
	private void Start()
	{
		this.SetUpStart();
		// The column moves only when both end points are assigned.
		if (this.pos1Column != null && this.pos2Column != null)
		{
			this.CalculateTimeMove();
			this.StartDelayMove();
			base.StartCoroutine(this.MoveColumn());
		}
	}

	private void SetUpStart()
	{
	}

	/// <summary>
	/// Each duration is distance divided by speed, so 6 units at speed 3 takes 2 s. A speed of 0
	/// gives an infinite float duration.
	/// </summary>
	private void CalculateTimeMove()
	{
		float magnitude = (this.pos2Column.position - this.pos1Column.position).magnitude;
		this.timeMoveColumn = magnitude / this.speedMove;
		this.timeMoveBackColumn = magnitude / this.speedMoveBack;
	}

	[SerializeField]
	private GameObject column1;

	[SerializeField]
	private Transform pos1Column;

	[SerializeField]
	private Transform pos2Column;

	public float delayTimeStartMove;

	public float delayTimeMoveBack;

	public float delayTimeNextMove;

	public float speedMove;

	public float speedMoveBack;

	private float timeMoveColumn;

	private float timeMoveBackColumn;

	private bool isMoveBack;

	public Ease easeMoveBack;
}
