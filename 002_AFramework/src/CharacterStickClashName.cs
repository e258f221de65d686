/*
 * The two stick-clash characters, serializable so Unity's inspector and saved data can hold one.
 */
using System;

[Serializable]
public enum CharacterStickClashName
{
	StickBoy,
	StickGirl
}
