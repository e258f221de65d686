using UnityEngine;

public class EffectHeart : MonoBehaviour
{
	private int round;

	private void OnEnable()
	{
		this.round = 0;
	}

	/// <summary>
	/// The heart turns 30 degrees a frame; after one full round of 12 steps it hides.
	/// </summary>
	private void Update()
	{
		base.transform.Rotate(0f, 30f, 0f);
		this.round++;
		if (this.round >= 12)
		{
			base.gameObject.SetActive(false);
		}
	}
}
