using System.Collections;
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

	private void  Move()
    {
	}
	IEnumerator StartDelayMove()
	{
		// Counts timeStartDelayMove seconds from Start, which runs only once the component is
		// first enabled.
		yield return new WaitForSeconds(this.timeStartDelayMove);
	}
	private void OnDestroy()
	{
	}
}
