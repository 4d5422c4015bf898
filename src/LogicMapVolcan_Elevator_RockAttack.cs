/*
 * One rock attack on an elevator node. The constructor adds the attack to the map's actor, shows a
 * target marker for the node and waits 90. A bottom node then gets a lava animation that hits at
 * frame 30 and removes the attack at its end. Any other node gets a falling rock; when the rock
 * ends, a break effect plays, the hit is applied, the elevator is bumped and the attack is
 * removed.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Elevator_RockAttack : ActorComponent {
	private LogicMapVolcan_Elevator logicMap;

	public MetaMapNode nodeToAttack;
	public Callback endCallback;

	private GameEffect xTarget;
	private GameEffectPlayOnce fallingRock;


	public LogicMapVolcan_Elevator_RockAttack (LogicMapVolcan_Elevator i_LogicMap, MetaMapNode i_NodeToAttack) {
		logicMap = i_LogicMap;
		logicMap.actor.addComponent (this);
		nodeToAttack = i_NodeToAttack;
		xTarget = logicMap.createXAccordingToNode (nodeToAttack);
		CallbackWaitEffect.addWaitCallbackToActor (logicMap.actor, new Callback (checkForAttack), 90);
	}


    public override void destroy()
    {
        base.destroy();
		// Also removes a rock or marker still on screen if the attack is cut short.
		if(fallingRock != null) fallingRock.destroy ();
		fallingRock = null;

		if(xTarget != null) xTarget.destroy ();
		xTarget = null;
    }

    private void checkForAttack()
    {
		if (logicMap.isNodeOnBottom (nodeToAttack)) {
			playLavaFriendAnim ();
			return;
		} else {
			ShootRock ();
		}
	}

	private void ShootRock()
    {
        fallingRock = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_FALLING_ROCK_VOLCAN, nodeToAttack.x, nodeToAttack.y);
		fallingRock.renderComponent.animView.addEndCallback (new Callback (AfterFallingRock));
	}

	void playLavaFriendAnim()
    {
		fallingRock = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_FALLING_ROCK_VOLCAN_BOTTOM, nodeToAttack.x, nodeToAttack.y);
        fallingRock.renderComponent.animView.addCallbackOnFrame(new Callback(attackNode), 30);
		fallingRock.renderComponent.animView.addEndCallback(new Callback(destroyAndRemoveFromActor));
	}

	void AfterFallingRock () {		
		// Cleared so the finished rock effect is not destroyed again by destroy.
		fallingRock = null;
		GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_FALLING_ROCK_BREAK_VOLCAN, nodeToAttack.x, nodeToAttack.y);
		attackNode ();	
		logicMap.bumpElevator();
		destroyAndRemoveFromActor();
	}

	void attackNode()
    {
		// A null marker means the hit was already applied, so each attack hits at most once.
		if (xTarget == null) return;
		xTarget.destroy ();
		xTarget = null;
		Hero hero = logicMap.actorMapLogic.heroCursor;
		Vector2 dist = new Vector2 (hero.px - nodeToAttack.x, hero.py - nodeToAttack.y);
		// Straight-line distance; a hero offset of (60, 80) is exactly 100 and still counts as a
		// hit.
		if (dist.magnitude <= 100) {
			logicMap.Rewind ();
			return;	
		} else if (endCallback != null) endCallback.DoCallback ();

	}

}
