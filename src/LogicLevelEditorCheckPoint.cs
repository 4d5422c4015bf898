/*
 * Checkpoint check for the level editor whose new-checkpoint hook does nothing.
 */
using UnityEngine;

public class LogicLevelEditorCheckPoint : LogicCheckPointCheck
{
	public LogicLevelEditorCheckPoint(ActorNormalLevelLogic pActorGameLogic) : base(pActorGameLogic)
	{

	}

	override protected void onNewCheckPoint()
	{

	}
}
