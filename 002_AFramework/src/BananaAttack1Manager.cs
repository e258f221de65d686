using System;
using System.Collections;
using UnityEngine;

public class BananaAttack1Manager : MonoBehaviour
{
	public void ActiveAttack(bool isRighttoLeft)
	{
		// With no bananas assigned, nothing happens.
		if (this.bananas.Length != 0)
		{
			// Picks a random slot among the bananas not showing; when all are showing, none is
			// added.
			int start = UnityEngine.Random.Range(0, this.bananas.Length);
			for (int i = 0; i < this.bananas.Length; i++)
			{
				int index = (start + i) % this.bananas.Length;
				if (!this.bananas[index].activeInHierarchy)
				{
					base.StartCoroutine(this.Show(index, isRighttoLeft));
					return;
				}
			}
		}
	}

	// Moves the drop to the next of its points, in turn.
	public void nextPosAttack1()
	{
		if (this.posAttack1.Length != 0)
		{
			this.indexPosAttack1 = (this.indexPosAttack1 + 1) % this.posAttack1.Length;
			base.transform.position = this.posAttack1[this.indexPosAttack1].position;
		}
	}

	// Drops a banana from where the drop stands; past the arena's midline x = 30 it goes right to
	// left.
	public void Play()
	{
		this.isTakeDame = false;
		this.ActiveAttack(base.transform.position.x >= 30f);
	}

	private IEnumerator Show(int index, bool isRighttoLeft)
	{
		yield return new WaitForSeconds(this.timeDelayShowNext);
		// A boss hit by the charge in the meantime drops nothing.
		if (this.isTakeDame)
		{
			yield break;
		}
		this.bananas[index].SetActive(true);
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
	}

	[SerializeField]
	private GameObject[] bananas;

	[SerializeField]
	private float timeDelayShowNext;

	[SerializeField]
	private Transform[] posAttack1;

	private int indexPosAttack1;

	// Set when the boss is hit by the charge: the drop waiting to show is called off.
	public bool isTakeDame;
}
