/*
 * Item kinds matching TypeItem without the coin-pack chest.
 */
using UnityEngine;

public enum TypeItemLottery
{
    COIN, HEART, MAGNET, SKIN, SKILL,
}
