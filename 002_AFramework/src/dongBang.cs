using UnityEngine;

public class dongBang : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Freeze(bool b)
	{
	}

	public GameObject snow;

	public float snowScaleMax;

	private bool dongbang;
}
