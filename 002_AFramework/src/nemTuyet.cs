using System.Collections;
using UnityEngine;

public class nemTuyet : MonoBehaviour
{
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		base.StartCoroutine(this.changAnim());
	}

	/// <summary>
	/// The snow in hand stays at snowBall1 until it is thrown.
	/// </summary>
	private void Update()
	{
		if (this.snowObj != null && this.snowObj.transform.parent == base.transform)
		{
			this.snowObj.transform.position = this.snowBall1.position;
		}
	}

	/// <summary>
	/// Throws a snow at snowBall1.
	/// </summary>
	private void pNemTuyet()
	{
		this.snowObj = Object.Instantiate<GameObject>(this.snow, this.snowBall1.position, Quaternion.identity);
	}

	/// <summary>
	/// Every 2 s the thrower plays its throw, and the snow leaves half a second in.
	/// </summary>
	private IEnumerator changAnim()
	{
		while (true)
		{
			if (this.anim != null)
			{
				this.anim.SetTrigger("nem");
			}
			yield return new WaitForSeconds(0.5f);
			this.pNemTuyet();
			yield return new WaitForSeconds(1.5f);
		}
	}

	private GameObject snowObj;

	public GameObject snow;

	public Transform snowBall1;

	private Animator anim;
}
