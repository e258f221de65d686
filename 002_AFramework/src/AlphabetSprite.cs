using System;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Maps one letter to its green and gray sprite, set in the inspector.
/// </summary>
[Token(Token = "0x200025D")]
[Serializable]
public class AlphabetSprite : object {
	[Token(Token = "0x4000E06")]
	[FieldOffset(Offset = "0x10")]
	public char letter;
	[Token(Token = "0x4000E07")]
	[FieldOffset(Offset = "0x18")]
	public Sprite letterSpriteGreen;
	[Token(Token = "0x4000E08")]
	[FieldOffset(Offset = "0x20")]
	public Sprite letterSpriteGray;
}
