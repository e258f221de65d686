/*
 * Pairs one letter with a green sprite and a gray sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class AlphabetSprite {
	public char letter;
	public Sprite letterSpriteGreen;
	public Sprite letterSpriteGray;
}
