/*
 * Enumeration of item kinds: coins, hearts, magnets, skins, skills and coin-pack chests.
 */
using UnityEngine;

public enum TypeItem
{
    COIN, HEART, MAGNET, SKIN, SKILL, COINPACKCHEST
}
