using System.Collections;
using UnityEngine;

public class iceBienMat : MonoBehaviour
{
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
	}

	private void pBienMat()
	{
		base.StartCoroutine(this.bienMat());
	}

	/// <summary>
	/// The player standing on the ice sets it vanishing, once.
	/// </summary>
	private void OnCollisionStay2D(Collision2D other)
	{
		if (other.gameObject.CompareTag("Player") && !this.dangBienMat)
		{
			this.dangBienMat = true;
			this.pBienMat();
		}
	}

	/// <summary>
	/// The ice plays its vanishing and is gone after a second.
	/// </summary>
	private IEnumerator bienMat()
	{
		if (this.anim != null)
		{
			this.anim.SetTrigger("bienMat");
		}
		yield return new WaitForSeconds(1f);
		base.gameObject.SetActive(false);
	}

	private Animator anim;

	private bool dangBienMat;
}
