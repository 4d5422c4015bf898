/*
 * Emits one faint particle per update at its actor's position in the map back layer, and keeps
 * every particle it creates in list so destroyAll can remove them together. Each particle gets a
 * random velocity of up to 2 per axis, a same-direction gravity, a random offset of up to 20, a
 * scale that grows from 0 to 1 and then destroys it, a fixed tint, and a fade starting at alpha
 * 0.25. start is overridden with no body and no base call.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class TriangleParticuleComponent : ActorComponent
{
	/// <summary>
	/// Grows by one entry per update. Entries are dropped only when destroyAll replaces the list,
	/// even after their particles have destroyed themselves.
	/// </summary>
	VectorFlash<GameEffect> list = new VectorFlash<GameEffect>();
	
	public TriangleParticuleComponent(){		
	}
	
	public override void start(){		
	}
	
	public override void update(){
		base.update();
		createParticule();
	}
	
	GameEffect createParticule () {
		GameEffect effect = GameEffectPlayOnce.createStaticFx(
            CameraFlashContainers.instance.mapBackVisual, 
			ModelFlashAnimationEnum.HERO_PARTICULE_CIRCLE,
			(int)actor.px,
			(int)actor.py
			);
		effect.physicComponent = PhysicComponent.addToActor(effect);
		
		effect.renderComponent.animView.gotoAndStop(1);

		// Magnitude in [0,2) with a random sign on each axis. Gravity at 10% of that velocity
		// points the same way, so the particle accelerates outward.
		effect.physicComponent.vx = MathFlash.random()*2*(MathFlash.random()>0.5?1:-1);
		effect.physicComponent.vy = MathFlash.random()*2*(MathFlash.random()>0.5?1:-1);
		effect.physicComponent.gravX = effect.physicComponent.vx*0.1f;
		effect.physicComponent.gravY = effect.physicComponent.vy*0.1f;
		effect.px += MathFlash.random() * 20 * (MathFlash.random()>0.5?1:-1);
		effect.py += MathFlash.random() * 20 * (MathFlash.random()>0.5?1:-1);

		EffectScaleBackTo1 scaleback = EffectScaleBackTo1.addToActor(effect, 0, 0);
		scaleback.ease = 0.05f;
		scaleback.scaleGotoX = 1;
		scaleback.scaleGotoY = 1;
		scaleback.destroyActorOnEnd = true;
		Utils.setColorUnity(effect.renderComponent.animView.anim, 0xD5F6FC);
		LogicFadeInAlphaToDestroy fade = LogicFadeInAlphaToDestroy.addToActor(effect);
		fade.wait = 30;
		fade.alphaFadeSpeed = 0.05f;
		// Both the fade component and the anim itself start at 0.25 alpha.
		fade.alpha = 0.25f;
		LogicSlowDownFadeOut.addToActor(effect);
		effect.renderComponent.animView.anim.alpha = 0.25f;
		list.push(effect);
		return effect;
	}
	
	public static TriangleParticuleComponent addToActor(Actor actor){
		TriangleParticuleComponent particule = new TriangleParticuleComponent();
		actor.addComponent(particule);
		return particule;
	}

	internal void destroyAll() {
		for(int i = 0; i < list.length; i++){
			GameEffect g = list[i];
			// Skips particles that have already destroyed themselves at the end of their scale
			// tween or fade.
			if (g.destroyed) continue;
			g.destroy();
		}
		list = new VectorFlash<GameEffect>();
	}	
}
