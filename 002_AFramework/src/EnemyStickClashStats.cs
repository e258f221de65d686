/*
 * A stick-clash enemy's stats and the step and level it is fought at; ResetHealth sets its health
 * back to its strength.
 */
using System;

[Serializable]
public class EnemyStickClashStats
{
	public int level;

	public int strength;

	public EnemyStickClashName enemyName;

	public int health;

	public int currentStepFight;

	public int currentLevelFight;

	public void ResetHealth()
	{
		health = strength;
	}
}
