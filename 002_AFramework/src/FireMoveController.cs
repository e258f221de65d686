using System.Collections;
using DG.Tweening;
using UnityEngine;

public class FireMoveController : MonoBehaviour
{
	[Header("Fire")]
	[Range(0, 10)]
	public float timeMove;
	public float timeDelayMove;
	public float timeStartDelayMove;
	[Header("Move")]
	[SerializeField] private Transform posMove1;
	[SerializeField] private Transform posMove2;
	// Start is called before the first frame update
	void Start()
	{
		this.StartCoroutine(this.StartDelayMove());
	}

	private Sequence moveSequence;

	/// <summary>
	/// The fire goes from posMove1 to posMove2 in timeMove, pauses timeDelayMove, comes back the
	/// same way, pauses again, and repeats.
	/// </summary>
	private void  Move()
    {
		this.transform.position = this.posMove1.position;
		this.moveSequence = DOTween.Sequence();
		this.moveSequence.Append(this.transform.DOMove(this.posMove2.position, this.timeMove).SetEase(Ease.Linear));
		this.moveSequence.AppendInterval(this.timeDelayMove);
		this.moveSequence.Append(this.transform.DOMove(this.posMove1.position, this.timeMove).SetEase(Ease.Linear));
		this.moveSequence.AppendInterval(this.timeDelayMove);
		this.moveSequence.SetLoops(-1);
	}
	IEnumerator StartDelayMove()
	{
		// Counts timeStartDelayMove seconds from Start, which runs only once the component is
		// first enabled.
		yield return new WaitForSeconds(this.timeStartDelayMove);
		this.Move();
	}
	private void OnDestroy()
	{
		if (this.moveSequence != null)
		{
			this.moveSequence.Kill();
		}
		this.transform.DOKill();
	}
}
