using UnityEngine;

public class DoorController : MonoBehaviour
{
	public DoorType doorType;

	public PartDoorSprite[] listPartDoorSprite;

	public SpriteRenderer[] partDoorSpriteRender;

	public SpriteMask partDoorSpriteMask;
}
