/*
 * Dice settings: whether dice are used, the coin price, and how many dice coins, ads and the start
 * give.
 */
using System;

[Serializable]
public class DiceRemote
{
	public bool isUseDice;

	public int coinGetMoreDicePrice;

	public int diceGetWithCoin;

	public int diceGetWithAds;

	public int diceNumberFirst;
}
