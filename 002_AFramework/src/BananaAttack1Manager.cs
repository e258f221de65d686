using System;
using System.Collections;
using UnityEngine;

// Token: 0x020000B3 RID: 179
public class BananaAttack1Manager : MonoBehaviour
{
	// Token: 0x06000421 RID: 1057 RVA: 0x00039CC0 File Offset: 0x00037EC0
	public void ActiveAttack(bool isRighttoLeft)
	{
		// With no bananas assigned, nothing happens.
		if (this.bananas.Length != 0)
		{
			// Picks a random slot. If that banana is already showing, it tries again with a new
			// random pick.
			int num = UnityEngine.Random.Range(0, this.bananas.Length);
			if (!this.bananas[num].activeInHierarchy)
			{
				base.StartCoroutine(this.Show(isRighttoLeft));
			}
			else
			{
				this.ActiveAttack(isRighttoLeft);
			}
		}
	}

	// Token: 0x06000422 RID: 1058 RVA: 0x0000F865 File Offset: 0x0000DA65
	private IEnumerator Show(bool isRighttoLeft)
	{
		yield return new WaitForSeconds(this.timeDelayShowNext);
		this.bananas[UnityEngine.Random.Range(0, this.bananas.Length)].SetActive(true);
		if (isRighttoLeft)
		{
			// Scale x of 1 is used for right-to-left; -1 mirrors the whole group for
			// left-to-right.
			base.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			base.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		yield break;
	}

	// Token: 0x040003A2 RID: 930
	[SerializeField]
	private GameObject[] bananas;

	// Token: 0x040003A3 RID: 931
	[SerializeField]
	private float timeDelayShowNext;
}
