using System.Collections;
using Spine;
using UnityEngine;

// Token: 0x020000B5 RID: 181
public class BananaAttack1_Boss8 : MonoBehaviour
{
	// Token: 0x0600042A RID: 1066 RVA: 0x0000F8E8 File Offset: 0x0000DAE8
	private void OnEnable()
	{
		base.StartCoroutine(this.ShowBanana());
	}

	// Token: 0x0600042B RID: 1067 RVA: 0x0000F8F7 File Offset: 0x0000DAF7
	private IEnumerator ShowBanana()
	{
		// The Animator stays off for timeShow seconds after the first frame. Then the Spine idle
		// plays and the Animator resumes.
		yield return null;
		this.animator.enabled = false;
		yield return Yielders.Get(this.timeShow);
		SkeletonAnimationHandleExample spineHandler = base.gameObject.GetComponent<SkeletonAnimationHandleExample>();
		// The Spine handler is optional; without it only the Animator is turned back on.
		if (spineHandler != null)
		{
			spineHandler.PlayAnimationForState("idle", 0);
		}
		this.animator.enabled = true;
		yield break;
	}

	// Token: 0x0600042C RID: 1068 RVA: 0x00003503 File Offset: 0x00001703
	private void HideBanana()
	{
		base.gameObject.SetActive(false);
	}

	// Token: 0x040003A9 RID: 937
	[SerializeField]
	private Animator animator;

	// Token: 0x040003AA RID: 938
	[SerializeField]
	private float timeShow;
}
