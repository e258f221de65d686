using UnityEngine;

// Token: 0x020000AF RID: 175
public class ActiveTutorial : MonoBehaviour
{
	// Token: 0x06000404 RID: 1028 RVA: 0x001B8D40 File Offset: 0x001B6F40
	private void Update()
	{
		// F11 toggles the object only in the editor; on device builds the check always fails.
		if (Application.isEditor && Input.GetKeyDown(KeyCode.F11))
		{
			this.tran.gameObject.SetActive(!this.tran.gameObject.activeInHierarchy);
		}
	}

	// Token: 0x0400039B RID: 923
	[SerializeField]
	private Transform tran;
}
