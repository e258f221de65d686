using System.Collections;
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

	/// <summary>
	/// The column starts on its first point.
	/// </summary>
	private void SetUpStart()
	{
		if (this.pos1Column != null)
		{
			this.column1.transform.position = this.pos1Column.position;
		}
	}

	/// <summary>
	/// The first move goes out, from pos1Column to pos2Column.
	/// </summary>
	private void StartDelayMove()
	{
		this.isMoveBack = false;
	}

	/// <summary>
	/// After delayTimeStartMove the column goes out to pos2Column, waits delayTimeMoveBack, comes
	/// back to pos1Column with easeMoveBack, waits delayTimeNextMove, and repeats.
	/// </summary>
	private IEnumerator MoveColumn()
	{
		yield return new WaitForSeconds(this.delayTimeStartMove);
		while (true)
		{
			Transform target = this.isMoveBack ? this.pos1Column : this.pos2Column;
			float time = this.isMoveBack ? this.timeMoveBackColumn : this.timeMoveColumn;
			Tweener move = this.column1.transform.DOMove(target.position, time);
			if (this.isMoveBack)
			{
				move.SetEase(this.easeMoveBack);
			}
			yield return new WaitForSeconds(time + (this.isMoveBack ? this.delayTimeNextMove : this.delayTimeMoveBack));
			this.isMoveBack = !this.isMoveBack;
		}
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
