/*
 * Two serializable patrol phases: heading to a point, or waiting.
 */
using System;

[Serializable]
public enum PatrolBehaviorState
{
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}
