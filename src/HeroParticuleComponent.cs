/*
 * Spawns short-lived trail particles behind a hero actor. start caches the dash component and the
 * Hero cast. update then emits one particle on about half the frames while the actor moves and is
 * not dashing, and createDashParticule bursts a dash animation plus thirty particles. Each
 * particle is a one-shot effect in the back effects layer with its own physics, a velocity along a
 * slowly turning direction, a shrink-to-zero scale tween that destroys it, a player-coloured tint,
 * a fade and a slowdown. start must run before update or createDashParticule, since both rely on
 * the cached fields.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HeroParticuleComponent : ActorComponent {
	
	HeroDashComponent heroDash;
	Hero hero;
	/// <summary>
	/// Direction shared by successive particles, starting at 180. Each createParticule call eases
	/// it toward the actor's velocity, so the trail swings gradually instead of snapping.
	/// </summary>
	float rotationParticule = 180;


	public HeroParticuleComponent(){
		
	}
	
	public override void start() {
		base.start();
		heroDash = actor.getComponent(typeof(HeroDashComponent)) as HeroDashComponent;
		hero = actor as  Hero;
	}
	
	public override void update() {
		base.update();
		if (actor.physicComponent.isMoving()) {
			if (heroDash.isDashing) {
			} else {
				// The random() < 0.5 gate spawns a force-3 particle on roughly half of the moving
				// frames.
				if (MathFlash.random() < 0.5)
					createParticule(3,0,0.05f);
			}
		}
	}
	
	public virtual void createDashParticule() {
		GameEffect effect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, (int)actor.px, (int)actor.py);
		Utils.setColorUnity(effect.renderComponent.animView.anim, hero.modelPlayer.color);
		// Ten rounds of three particles with forces i+1, i+2 and i+3, so forces run from 1 to 12;
		// for example, i = 9 gives 10, 11 and 12, the widest-flying particles.
		for(int i = 0; i<10;i ++){
			createParticule(i+1,0,0.025f);
			createParticule(i+2,0,0.025f);
			createParticule(i+3,0,0.025f);			
		}
	}
	
	GameEffect createParticule(float force, float wait , float alphaSpeed ) {
		GameEffect effect = GameEffectPlayOnce.createStaticFx(
			CameraFlashContainers.instance.backFxVisual, 
			hero.metaPlayer.metaPlayerInfo.GetTrail().particuleAnim,
			(int)(actor.px + MathFlash.random()*20-10),
			(int)(actor.py + MathFlash.random()*20-10)
			);
		effect.physicComponent = PhysicComponent.addToActor(effect);
		
		effect.renderComponent.animView.gotoAndStop(hero.metaPlayer.metaPlayerInfo.GetShape().frame);
		// When the actor is standing still, the homing target is the (1,0) direction, so the
		// shared direction drifts toward that axis. Otherwise it follows the actor's velocity.
		if(actor.physicComponent.vx==0 && actor.physicComponent.vy==0){			
			rotationParticule = Utils.GetHomingAngle(rotationParticule, 1, 0, 0, 0, 0.5f);
		} else{
			rotationParticule = Utils.GetHomingAngle(rotationParticule, actor.physicComponent.vx, actor.physicComponent.vy, 0, 0, 0.5f);
		}	
		// Base velocity is force along the shared direction. Each axis then gets a jitter of
		// random()*force - force/2: with force 3, vx ends up within 3*cos(angle) ± 1.5.
		effect.physicComponent.vx = MyMath.myCos(rotationParticule)*force;
		effect.physicComponent.vy = MyMath.mySin(rotationParticule)*force;
		effect.physicComponent.vx += MathFlash.random()*force-force*0.5f;
		effect.physicComponent.vy += MathFlash.random()*force-force*0.5f;
		// Moves the spawn point back by three frames of the actor's velocity, so particles appear
		// behind the moving hero.
		effect.px -= actor.physicComponent.vx*3;
		effect.py -= actor.physicComponent.vy*3;
		
		// Scale starts at 1 and eases toward 0; destroyActorOnEnd lets the finished shrink remove
		// the particle.
		EffectScaleBackTo1 scaleback = EffectScaleBackTo1.addToActor(effect, 1, 1);
		scaleback.ease = 0.05f;
		scaleback.scaleGotoX = 0;
		scaleback.scaleGotoY = 0;
		scaleback.destroyActorOnEnd = true;
		Utils.setColorUnity(effect.renderComponent.animView.anim, hero.modelPlayer.color);
		LogicFadeInAlphaToDestroy fade = LogicFadeInAlphaToDestroy.addToActor(effect);
		fade.wait = wait;
		fade.alphaFadeSpeed = alphaSpeed;
		LogicSlowDownFadeOut.addToActor(effect);
		
		return effect;
	}
	
	/// <summary>
	/// The actor is expected to be a Hero carrying a HeroDashComponent, since start and
	/// createParticule rely on both.
	/// </summary>
	public static  HeroParticuleComponent addToActor(Actor actor){
		HeroParticuleComponent HeroParticuleComponent = new HeroParticuleComponent();
		actor.addComponent(HeroParticuleComponent);
		return HeroParticuleComponent;
	}
}
