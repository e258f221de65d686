/*
 * When enabled, the banana's Animator is switched off after one frame and stays off through the
 * wait from Yielders.Get(timeShow); then the Spine "idle" state plays, if a handler is present,
 * and the Animator resumes.
 */
using System.Collections;
using Spine;
using UnityEngine;

public class BananaAttack1_Boss8 : MonoBehaviour
{
	private void OnEnable()
	{
		base.StartCoroutine(this.ShowBanana());
	}

	private IEnumerator ShowBanana()
	{
		yield return null;
		this.animator.enabled = false;
		yield return Yielders.Get(this.timeShow);
		SkeletonAnimationHandleExample spineHandler = base.gameObject.GetComponent<SkeletonAnimationHandleExample>();
		if (spineHandler != null)
		{
			spineHandler.PlayAnimationForState("idle", 0);
		}
		this.animator.enabled = true;
	}

	private void HideBanana()
	{
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private Animator animator;

	[SerializeField]
	private float timeShow;
}
