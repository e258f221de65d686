/*
 * The four states a button can be in: none, pressed down, released, held.
 */
using System;

[Serializable]
public enum ButtonState
{
	None,
	PressedDown,
	Released,
	Held
}
