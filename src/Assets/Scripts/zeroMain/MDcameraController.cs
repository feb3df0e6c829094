using UnityEngine;

public enum eventType
{
	Survive, TimeEvent, EnemiesCount, ScoreCount, TimeEnemiesCount, TimeScoreCount

}
