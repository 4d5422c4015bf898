/*
 * Throws the hero cursor along an arc from its position to a target node while spinning it. When
 * the arc ends it clears the spin and rotation, restores direction updates and calls the supplied
 * end action.
 */
using System;

public class LogicPlayerCrashFromBridge
{
	public MetaMapNode targetNode;

	private MetaMapLink linkToRemove;

	public LogicMap logicMap;

	private Action OnEnd;

	private LogicRotate rotate;

	public float jumpHeight = 450f;

	public float prctEase = 0.008f;

	public LogicPlayerCrashFromBridge(LogicMap i_logicMap, MetaMapNode pTargetNode, Action i_OnEnd)
	{
		this.logicMap = i_logicMap;
		this.targetNode = pTargetNode;
		this.OnEnd = i_OnEnd;
	}

	public virtual void CrashPlayer()
	{
		Hero heroCursor = this.logicMap.actorMapLogic.heroCursor;
		// Direction updates stay off for the whole flight and come back in FinishCrash.
		heroCursor.heroRenderer.canUpdateDirection = false;
		LogicArcMove logicArcMove = new LogicArcMove();
		logicArcMove.prctEase = this.prctEase;
		logicArcMove.callbackOnEnd = new Callback(this.FinishCrash);
		logicArcMove.startX = heroCursor.px;
		logicArcMove.startY = heroCursor.py;
		logicArcMove.landX = this.targetNode.x;
		logicArcMove.landY = this.targetNode.y;
		// The arc's peak is jumpHeight beyond whichever endpoint has the smaller y. Example: start
		// 1000 and land 800 give min(550, 350) = 350.
		logicArcMove.maxY = MathFlash.min(logicArcMove.startY - this.jumpHeight, logicArcMove.landY - this.jumpHeight);
		heroCursor.addComponent(logicArcMove);
		this.rotate = LogicRotate.addToActor(heroCursor);
		// The spin is kept in a field so FinishCrash can remove that same component.
		this.rotate.rotateSpeed = -25f;
	}

	protected virtual void FinishCrash()
	{
		this.rotate.destroyAndRemoveFromActor();
		this.logicMap.actorMapLogic.heroCursor.renderComponent.animView.rotation = 0f;
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.canUpdateDirection = true;
		this.OnEnd();
	}
}
