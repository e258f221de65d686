using UnityEngine;

// Token: 0x02000103 RID: 259
public class DoorController : MonoBehaviour
{
	// Token: 0x040005B7 RID: 1463
	public DoorType doorType;

	// Token: 0x040005B8 RID: 1464
	public PartDoorSprite[] listPartDoorSprite;

	// Token: 0x040005B9 RID: 1465
	public SpriteRenderer[] partDoorSpriteRender;

	// Token: 0x040005BA RID: 1466
	public SpriteMask partDoorSpriteMask;
}
