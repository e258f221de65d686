using System.Collections;
using UnityEngine;

public class iceBienMat : MonoBehaviour
{
	private void Start()
	{
	}

	private void pBienMat()
	{
	}

	private void OnCollisionStay2D(Collision2D other)
	{
	}

	private IEnumerator bienMat()
	{
		return null;
	}

	private Animator anim;
}
