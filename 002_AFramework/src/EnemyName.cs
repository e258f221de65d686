/*
 * Enemy ids: eight E kinds, ten B kinds, then named ones such as Bomb.
 */
using System;

[Serializable]
public enum EnemyName
{
	E1,
	E2,
	E3,
	E4,
	E5,
	E6,
	E7,
	E8,
	B1,
	B2,
	B3,
	B4,
	B5,
	B6,
	B7,
	B8,
	B9,
	B10,
	LotusBud,
	LotusLeaves,
	Bomb,
	GuavaFruit,
	Accorn,
	OnionHead,
	RubberFireBoll
}
