/*
 * UI counterpart of the hero's dash burst. The constructor resolves the MetaPlayer for a
 * ModelPlayer once, and effects are spawned at a given point rather than following an actor.
 * createDashParticule stores that point in pos, plays the dash animation there tinted with the
 * player colour, then emits thirty trail particles around the same point. Because there is no
 * velocity to follow, the shared particle direction eases toward the (1,0) axis on every call.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HeroParticuleComponentInUI {
	MetaPlayer metaPlayer;
	float rotationParticule = 180;
	/// <summary>
	/// Reused by every call; createParticule reads it, so createDashParticule must set it first.
	/// </summary>
	Point pos = new Point();

	public HeroParticuleComponentInUI (ModelPlayer pModelPlayer) {
		// Every later particle reads its shape, trail and colour through this MetaPlayer.
		this.metaPlayer = PlayerManager.instance.getFromModel(pModelPlayer);
	}
	public void createDashParticule(float x, float y) {
		this.pos.x = x;
		this.pos.y = y;
		UIEffect effect = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.HERO_DASH_ANIM, pos.x, pos.y);
		Utils.setColorUnity(effect.renderComponent.animView.anim, this.metaPlayer.modelPlayer.color);
		for(int i = 0; i<10;i ++){
			createParticule(i+1,0,0.025f);
			createParticule(i+2,0,0.025f);
			createParticule(i+3,0,0.025f);			
		}
	}

	UIEffect createParticule(float force, float wait , float alphaSpeed ) {
		UIEffect effect = UIEffect.createStaticUiFx(this.metaPlayer.metaPlayerInfo.GetTrail().particuleAnim, pos.x + MathFlash.random()*20-10, pos.y + MathFlash.random()*20-10);
		effect.physicComponent = PhysicComponent.addToActor(effect);
		
		effect.renderComponent.animView.gotoAndStop(this.metaPlayer.metaPlayerInfo.GetShape().frame);
		// Always homes toward (1,0): starting from 180, the direction moves further toward that
		// axis with each particle in the burst.
		rotationParticule = Utils.GetHomingAngle(rotationParticule, 1, 0, 0, 0, 0.5f);
		
		effect.physicComponent.vx = MyMath.myCos(rotationParticule)*force;
		effect.physicComponent.vy = MyMath.mySin(rotationParticule)*force;
		effect.physicComponent.vx += MathFlash.random()*force-force*0.5f;
		effect.physicComponent.vy += MathFlash.random()*force-force*0.5f;

		EffectScaleBackTo1 scaleback = EffectScaleBackTo1.addToActor(effect, 1, 1);
		scaleback.ease = 0.05f;
		scaleback.scaleGotoX = 0;
		scaleback.scaleGotoY = 0;
		scaleback.destroyActorOnEnd = true;
		Utils.setColorUnity(effect.renderComponent.animView.anim, this.metaPlayer.modelPlayer.color);
		LogicFadeInAlphaToDestroy fade = LogicFadeInAlphaToDestroy.addToActor(effect);
		fade.wait = wait;
		fade.alphaFadeSpeed = alphaSpeed;
		LogicSlowDownFadeOut.addToActor(effect);
		
		return effect;
	}
}
