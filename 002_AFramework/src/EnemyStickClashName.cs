/*
 * The two kinds of stick-clash enemy: a creep or the boss.
 */
using System;

[Serializable]
public enum EnemyStickClashName
{
	Creep,
	Boss
}
