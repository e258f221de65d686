using UnityEngine;

// Token: 0x0200010A RID: 266
public class EffectHeart : MonoBehaviour
{
	// Token: 0x040005C3 RID: 1475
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
