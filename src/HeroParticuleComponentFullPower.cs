/*
 * Stronger particle emitter that extends the hero's normal one. It keeps the parent's behaviour
 * through base.start and base.update, and adds particles that use a fixed full-power animation
 * with a wider 50-unit spawn spread. While moving, it emits on every dashing frame and on about
 * half of the other frames. When isEmanating is set, it also spawns one drifting particle per
 * frame, and lazerAtk fires a burst of twenty enlarged particles. Its fields and createParticule
 * share names with the parent's private ones but are separate copies, so the direction kept here
 * turns independently of the parent's.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HeroParticuleComponentFullPower : HeroParticuleComponent {
	
	HeroDashComponent heroDash;
	Hero hero;
	float rotationParticule = 180;
	/// <summary>
	/// Defaults to true, so emanation begins on the first update; clearing it stops the per-frame
	/// emanating particles.
	/// </summary>
	public bool isEmanating=true;
	

	public HeroParticuleComponentFullPower(){
		
	}
	
	public override void start() {
		base.start();
		heroDash = actor.getComponent(typeof(HeroDashComponent)) as HeroDashComponent;
		hero = actor as  Hero;
	}
	
	public override void update() {
		// Runs the parent's trail emission too, so a moving hero spawns both trail particles and
		// full-power particles.
		base.update();		
		if (actor.physicComponent.isMoving()) {
			
			if (heroDash.isDashing) {
				// Dashing emits on every frame with force 2 and a fade wait of 10, where walking
				// uses 0.
				createParticule(2, 10, 0.05f);
			} else {
				if (MathFlash.random() < 0.5f)
					createParticule(3, 0, 0.05f);
			}
		}
		if (isEmanating) emanePower();
	}

	void emanePower() {
		createParticuleEmanate();
	}
		
	public override void createDashParticule() {
		GameEffect effect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, actor.px, actor.py);
		Utils.setColorUnity(effect.renderComponent.animView.anim, hero.modelPlayer.color);
		// Same burst as the parent's, but it goes through this class's createParticule, so all
		// thirty particles use the full-power animation.
		for(int i = 0; i<10;i ++){
			createParticule(i+1,0,0.025f);
			createParticule(i+2,0,0.025f);
			createParticule(i+3,0,0.025f);			
		}
	}

	
	
	GameEffect createParticuleEmanate() {
		// Starts from a normal force-5 particle, then zeroes its velocity and gives it a gravity
		// of 0.25 in a random direction. The particle therefore drifts off from rest instead of
		// shooting out along the hero's direction.
		GameEffect effect = createParticule(5, 30, 0.025f);		
		float angle = MathFlash.random ()*360;
		
		float angle2 = MathFlash.random ()*360;		
		effect.physicComponent.vx = 0;
		effect.physicComponent.vy = 0;
		effect.physicComponent.gravX = MyMath.myCos(angle2) * 0.25f;
		effect.physicComponent.gravY = MyMath.mySin(angle2) * 0.25f;

		return effect;
	}
	
	GameEffect createParticule(float force, float wait , float alphaSpeed ) {
		// Built like the parent's createParticule, with four differences: the fixed full-power
		// animation, a ±25 spawn jitter instead of ±10, positions not cast to int, and no player
		// colour tint.
		GameEffect effect = GameEffectPlayOnce.createStaticFx(
			CameraFlashContainers.instance.backFxVisual, 
			ModelFlashAnimationEnum.HERO_PARTICULE_FULL_POWER,
			actor.px + MathFlash.random()*50-25,
			actor.py + MathFlash.random()*50-25
			);
		effect.physicComponent = PhysicComponent.addToActor(effect);
		
		effect.renderComponent.animView.gotoAndStop(hero.metaPlayer.metaPlayerInfo.GetShape().frame);
		if(actor.physicComponent.vx==0 && actor.physicComponent.vy==0){			
			rotationParticule = Utils.GetHomingAngle(rotationParticule, 1, 0, 0, 0, 0.5f);
		} else{
			rotationParticule = Utils.GetHomingAngle(rotationParticule, actor.physicComponent.vx, actor.physicComponent.vy, 0, 0, 0.5f);
		}	
		effect.physicComponent.vx = MyMath.myCos(rotationParticule)*force;
		effect.physicComponent.vy = MyMath.mySin(rotationParticule)*force;
		effect.physicComponent.vx += MathFlash.random()*force-force*0.5f;
		effect.physicComponent.vy += MathFlash.random()*force-force*0.5f;
		effect.px -= actor.physicComponent.vx*3;
		effect.py -= actor.physicComponent.vy*3;
		
		EffectScaleBackTo1 scaleback = EffectScaleBackTo1.addToActor(effect, 1, 1);
		scaleback.ease = 0.05f;
		scaleback.scaleGotoX = 0;
		scaleback.scaleGotoY = 0;
		scaleback.destroyActorOnEnd = true;		
		LogicFadeInAlphaToDestroy fade = LogicFadeInAlphaToDestroy.addToActor(effect);
		fade.wait = wait;
		fade.alphaFadeSpeed = alphaSpeed;		
		LogicSlowDownFadeOut.addToActor(effect);
		
		return effect;
	}
	
	/// <summary>
	/// The returned instance is this full power type, typed as HeroParticuleComponent.
	/// </summary>
	public static HeroParticuleComponent addParticuleFullPowerToActor(Actor actor){
		// Use this rather than the inherited addToActor, which creates the plain emitter.
		HeroParticuleComponent HeroParticuleComponent = new HeroParticuleComponentFullPower();
		actor.addComponent(HeroParticuleComponent);
		return HeroParticuleComponent;
	}

	public void lazerAtk() {		
		// Each call adds twenty more particles, so repeated calls stack bursts.
		for(int i = 0; i <20; i++) createParticuleLazer();
	}

	void createParticuleLazer() {
		// Builds a regular force-20 particle, then overrides it: start scale 2, horizontal
		// velocity in [-10,10) and vertical velocity between -10 and -5. If the scale tween is not
		// found, the plain particle is left as it is.
		GameEffect ge = createParticule(20, 30, 0.05f);
		EffectScaleBackTo1 scaleBack = ge.getComponent(typeof(EffectScaleBackTo1)) as EffectScaleBackTo1;
		if (scaleBack == null) return;
		scaleBack.scaleX = 2;
		scaleBack.scaleY = 2;
		ge.physicComponent.vx = MathFlash.random ()*20 - 10;
		ge.physicComponent.vy = -5 - MathFlash.random ()*5;
	}	
}
