/*
 * Animates the stage's first door through a goto-frame component that start attaches to the actor;
 * open and close4 only change its target frame.
 */
using UnityEngine;
public class LogicTryThisFirstDoor : ActorComponent
{
	MovieClip visual;
	FxTryThisStage fxTryThisStage;
	LogicGotoFrame logicGoto;

	public LogicTryThisFirstDoor(FxTryThisStage pFxTryThisStage)
	{
		fxTryThisStage=pFxTryThisStage;
		visual=pFxTryThisStage.firstDoorMc;
		logicGoto = new LogicGotoFrame(1, visual);
	}
	public override void start (){
		base.start ();
		actor.addComponent(logicGoto);
	}

	public void open(){
		logicGoto.frame = 30;
	}
	public void close4(){
		logicGoto.frame = 80;
	}
}
