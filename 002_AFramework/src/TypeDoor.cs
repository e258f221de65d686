/*
 * Enumeration of door kinds: normal or boss.
 */
using UnityEngine;
using UnityEngine.UI;

public enum TypeDoor
{
    Normal,
    Boss,
}
