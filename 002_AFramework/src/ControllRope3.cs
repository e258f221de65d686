using UnityEngine;

// Token: 0x020000FD RID: 253
public class ControllRope3 : MonoBehaviour
{
	// Token: 0x04000593 RID: 1427
	public GameObject Rope;

	// Token: 0x04000594 RID: 1428
	public Transform pos1;

	// Token: 0x04000595 RID: 1429
	public Transform pos2;

	// Token: 0x04000596 RID: 1430
	public GameObject Rope2;

	// Token: 0x04000597 RID: 1431
	public Transform pos1_2;

	// Token: 0x04000598 RID: 1432
	public Transform pos2_2;

	// Token: 0x04000599 RID: 1433
	public Transform pos1nut;

	// Token: 0x0400059A RID: 1434
	public Transform pos2nut;

	// Token: 0x0400059B RID: 1435
	public GameObject nutbam;

	// Token: 0x0400059C RID: 1436
	public static bool down;

	// Token: 0x0400059D RID: 1437
	public static bool down1;

	// Token: 0x0400059E RID: 1438
	public static bool down2;

	// Token: 0x0400059F RID: 1439
	public static bool down3;

	// Token: 0x040005A0 RID: 1440
	private float t;
}
