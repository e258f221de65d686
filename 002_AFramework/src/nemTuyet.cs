using System.Collections;
using UnityEngine;

public class nemTuyet : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void pNemTuyet()
	{
	}

	private IEnumerator changAnim()
	{
		return null;
	}

	private GameObject snowObj;

	public GameObject snow;

	public Transform snowBall1;

	private Animator anim;
}
