/*
 * Builds a boat actor out of separate components: rendering, physics, control, rotation, landing
 * and entering checks, and particles. The boat registers itself with the scene's effects manager.
 * A hit from an enemy knocks the boat away from the side it was hit on and turns its control off.
 * A wait callback, getCOntrolBack, is the only code here that turns control back on.
 * setForIndustry retunes the control and rotation values and adds a pushed-water component.
 */
using System;

public class Boat : Actor {
	public BoatRenderer boatRenderer;
	public BoatRotation boatRotation;
	public BoatPhysics boatPhysics;
	public BoatControl boatControl;
	public BoatTryToLand boatTryToLand;
	public ActorMapLogic actorGameLogic;
	public BoatTryToEnter boatTryToEnter;
	public BoatParticle boatParticle;
	public Boat(ActorMapLogic pActorGameLogic) {
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		actorGameLogic = pActorGameLogic;
		boatRenderer = addComponent(new BoatRenderer(CameraFlashContainers.instance.foreFxVisual)) as BoatRenderer;
		boatPhysics = addComponent(new BoatPhysics(this)) as BoatPhysics;
		boatControl = addComponent(new BoatControl()) as BoatControl;
		boatRotation = addComponent(new BoatRotation(this)) as BoatRotation;
		boatTryToLand = addComponent(new BoatTryToLand(actorGameLogic)) as BoatTryToLand;
		boatTryToEnter = addComponent(new BoatTryToEnter(actorGameLogic)) as BoatTryToEnter;
		boatParticle = addComponent(new BoatParticle(this)) as BoatParticle;
		// The boat renderer also serves as the actor's render component, and it is assigned before
		// the first refresh().
		renderComponent = boatRenderer;
		refresh();
	}

	public void placeOnNode(MetaMapNode node) {
		px = node.x;
		py = node.y;
		refresh();
	}

	// ----------------------------------------------------
	public void SetBoundaries(float i_Min, float i_Max)	{
		boatPhysics.SetBoundaries(i_Min, i_Max);
	}

	// ----------------------------------------------------
	public void getHitByEnemy(float dx) {
		// While control is off the boat is still recovering from an earlier hit, so a new hit is
		// ignored and knockbacks cannot stack.
		if (!boatControl.enabled) {
			return;
		}
		EffectShake.addToActor(this, 30, 30);
		// The push goes away from the hit: dx > 0 gives vx -5, and dx <= 0, zero included, gives
		// vx +5. vy -10 lifts the boat at the same time.
		if (dx > 0) {
			physicComponent.vx = - 5;
		} else {
			physicComponent.vx = 5;
		}
		physicComponent.vy = - 10;
		boatControl.enabled = false;
		EffectBlinking.addToActor(this, 60, 0xFF0000);
		// This callback is the only way control comes back, so the boat stays uncontrollable until
		// the 30-unit wait ends.
		CallbackWaitEffect.addWaitCallFctToActor(this, getCOntrolBack, 30);
		ModelSoundEnum.playRandomHit();
		PlayerManager.instance.SetHitVibrationToPlayer(ModelPlayerEnum.PLAYER_1);
	}

	// ----------------------------------------------------
	void getCOntrolBack() {
		boatControl.enabled = true;
	}

	internal void setForIndustry() {
		boatParticle.setBlue();
		// Industry levels give a slower boat (speed 0.4) with a jump of -10, and rotation reacts
		// to horizontal speed with a ratio of 15.
		boatControl.speed = 0.4f;
		boatControl.speedJump = -10;
		boatRotation.vxToRotRatio = 15;
		addComponent(new BoatPushedWater(this));
	}
}
