/*
 * The two door colours, red and blue, serializable for Unity's inspector.
 */
using System;

[Serializable]
public enum DoorType
{
	RED,
	BLUE
}
