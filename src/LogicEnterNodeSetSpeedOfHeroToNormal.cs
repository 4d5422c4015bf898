/*
 * When the node is reached, sets the map hero's speed back to normal and removes this node logic
 * from the map's enter-node list.
 */
using UnityEngine;

public class LogicEnterNodeSetSpeedOfHeroToNormal : LogicEnterNode {
	public LogicEnterNodeSetSpeedOfHeroToNormal(MetaMapNode pNode) : base(pNode) { }

	protected override void onReached() {
		base.onReached();
		getActorMapLogic().controlFromMap.setSpeedToNormal();
		getActorMapLogic().fxMap.logicMap.logicEnterNodes.removeLogicEnternode(this);

	}

}
