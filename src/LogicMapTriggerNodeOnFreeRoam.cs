/*
 * Turns the actor's free movement on the map into node events by watching HeroControl's moving
 * state on each update. Stopping near a node fires reach, starting to move fires exit, and
 * confirming input while standing still fires action. Nodes are looked up from the actor's
 * position truncated to integers.
 */
using UnityEngine;

public class LogicMapTriggerNodeOnFreeRoam : ActorComponent
{
	public HeroControl controlComponent;

	public ActorMapLogic actorMapLogic;

	private bool wasMoving;

	public LogicMapTriggerNodeOnFreeRoam(ActorMapLogic pActorMapLogic)
	{
		actorMapLogic = pActorMapLogic;
	}

	public override void start()
	{
		base.start();
		// The actor must carry a HeroControl when start runs, because update relies on it.
		controlComponent = (actor.getComponent(typeof(HeroControl)) as HeroControl);
	}

	public override void update()
	{
		base.update();
		// Without a logic map, update returns before wasMoving is refreshed.
		if (getLogicMap() == null)
		{
			return;
		}
		// Only transitions count: going from moving to stopped fires reach, and going from stopped
		// to moving fires exit.
		if (wasMoving && !isMoving())
		{
			triggerReachedNode();
		}
		if (!wasMoving && isMoving())
		{
			triggerExitNode();
		}
		if (!isMoving() && InputManager.inputOk())
		{
			triggerActionNode();
		}
		wasMoving = controlComponent.isMoving();
	}

	private LogicMap getLogicMap()
	{
        return actorMapLogic.fxMap.logicMap;
    }

	private bool isMoving()
	{
		return controlComponent.isMoving();
	}

	private void triggerReachedNode()
	{
		MetaMapNode nodeFromPosition = getNodeFromPosition();
		if (nodeFromPosition == null)
		{
			return;
		}
		// The hero is snapped onto the node before the reach event fires.
		getLogicMap().logicNavigateInMap.quickPlaceHeroOnNode(nodeFromPosition);
		getLogicMap().logicEnterNodes.triggerReachNode(nodeFromPosition);
	}

	private void triggerExitNode()
	{
		MetaMapNode nodeFromPosition = getNodeFromPosition();
		if (nodeFromPosition != null)
		{
			getLogicMap().logicEnterNodes.triggerExitNode(nodeFromPosition);
		}
	}

	private void triggerActionNode()
	{
		MetaMapNode nodeFromPosition = getNodeFromPosition();
		if (nodeFromPosition != null)
		{
			getLogicMap().logicEnterNodes.triggerActionNode(nodeFromPosition);
        }
	}

	public MetaMapNode getNodeFromPosition()
	{
		// 2500 is passed as the search range. When no node is found the result is null, and each
		// caller then does nothing.
		return getLogicMap().metaMapGraph.getNodeFromPosition((int)actor.px, (int)actor.py, 2500);
    }
}
