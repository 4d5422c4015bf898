/*
 * Builds the first foreground ring of the second final-boss form. Each child clip of the intro
 * animation becomes a LogicBoss2ForeGroundPart attached to the boss, sorted by angle around the
 * origin so that a part's index follows the ring. A shared eased speed is pushed to every part and
 * to an EffectRotate on the boss each time it changes, and setSpeed also sends the raw speed to a
 * slug particle emitter. The speed tween and the emitter only run after start() attaches them to
 * the boss. Eggs spawned from named children are kept until destroy() releases them.
 */
using UnityEngine;

public class BossFinal2Foreground : GameEffect {

	public BossFinal2 boss;
	/// <summary>
	/// Child clips in sorted order; hoverInit rebuilds this list.
	/// </summary>
	VectorFlash<MovieClip> allChild = new VectorFlash<MovieClip>();
	VectorFlash<LogicBoss2ForeGroundPart> allParts = new VectorFlash<LogicBoss2ForeGroundPart>();
	/// <summary>
	/// Eggs stay listed after fadeOut, so destroy() can still release them.
	/// </summary>
	VectorFlash<BossFinal2PogEgg> allEggs = new VectorFlash<BossFinal2PogEgg>();
	TweenNumberComponent tweenNumberSpeedRotation;
	private LogicBossFinal2SlugParticleEmitter logicSlugParticle;
	public EffectRotate bossRotate;
	public EffectBreathingInScale bossBreath;


	 public BossFinal2Foreground(BossFinal2 pBoss) {
        boss = pBoss;
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemy2Visual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_ANIM);

		tweenNumberSpeedRotation = new TweenNumberComponent();
		// Value and target are both 1, so nothing eases until setSpeed changes the target.
		tweenNumberSpeedRotation.gotoValue = 1;
		tweenNumberSpeedRotation.value = 1;
		tweenNumberSpeedRotation.ease = .1f;

		logicSlugParticle = new LogicBossFinal2SlugParticleEmitter(this);

		// All children start visible, because blinkToPopEgg and popEggByName ignore hidden
		// children.
		sellAllChildVisible(true);
		hoverInit();
	}


	public override void destroy() {
		base.destroy();

		destroyEffectRotate();
		// The emitter and the tween are attached only in start(), so the actor check covers a
		// destroy that comes before start.
		if (logicSlugParticle.actor != null) {logicSlugParticle.destroyAndRemoveFromActor();}
		if (tweenNumberSpeedRotation.actor != null) tweenNumberSpeedRotation.destroyAndRemoveFromActor();

		while(allEggs.Length >0){
			BossFinal2PogEgg e = allEggs.pop();
			e.destroy();
		}
	}
	public void startSlug(){
		// start() disables the emitter after attaching it, so this call only has an effect after
		// start().
		logicSlugParticle.enabled = true;
	}
	public override void start() {
		base.start();
		boss.addComponent(tweenNumberSpeedRotation);
		boss.addComponent(logicSlugParticle);
		logicSlugParticle.enabled = false;
	}


	private void sellAllChildVisible(bool b) {
		MovieClip a = renderComponent.animView.anim;
		for (int i = 0; i < a.numChildren; i++) {
			a.getChildAt(i).visible = b;
		}
	}

	private void destroyEffectRotate() {
		while(allParts.Length >0){
			LogicBoss2ForeGroundPart p = allParts.pop();
			p.destroyAndRemoveFromActor();
		}
		if(bossRotate!= null) bossRotate.destroyAndRemoveFromActor ();
		if(bossBreath!= null) bossBreath.destroyAndRemoveFromActor ();
	}

	public void pulse(){

		MovieClip a = renderComponent.animView.anim;
		for (int i = 0; i < a.numChildren; i++) {
			MovieClip mc = a.getChildAt(i) as MovieClip;
			// Each child shakes after its own random delay between 0 and 50, so the ring does not
			// pulse in unison.
			Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<MovieClip>(pulseMc,mc), MathFlash.random()*50);
		}
	}

	public void hoverInit() {
		// Clears earlier parts and boss effects first, so calling this again does not stack them.
		destroyEffectRotate();

		allChild = new VectorFlash<MovieClip>();
		allParts = new VectorFlash<LogicBoss2ForeGroundPart>();

		MovieClip a = renderComponent.animView.anim;
		for (int i = 0; i < a.numChildren; i++) {
			MovieClip mc = a.getChildAt(i) as MovieClip;
			allChild.push(mc);
		}

		// After sorting, index 0 is the child with the smallest angle, and that index is passed to
		// each part.
		allChild.sort(sortOnRotation);
		for (int i = 0; i < allChild.length; i++) {
			hoverChild(allChild[i],i);
		}

		bossRotate = EffectRotate.addToActorAdvanced(boss, 25, 25); 
		bossRotate.rotX = 0;
		bossRotate.rotY = 0;

		// The breathing effect scales the boss's animation but is owned by this foreground, so
		// destroyEffectRotate removes it.
		bossBreath = new EffectBreathingInScale(boss.renderComponent.animView.anim);
		bossBreath.actorToMove = boss;
		addComponent(bossBreath);

		bossBreath.rot = 0;
		bossBreath.scaleStart = 1;
		bossBreath.rotSpeed = 1.5f;
	}
	public void animIntro(){

		for (int i = 0; i < allParts.length; i++) {
			allParts[i].startIntro();
		}
	}

	private  int sortOnRotation(MovieClip a, MovieClip b) {
		// Angle from the origin, shifted by -90 and raised into the non-negative range: a raw 30
		// becomes -60, then 300.
		float aRotation = Utils.GetRotation(0, a.x, 0, a.y)- 90;
		float bRotation = Utils.GetRotation(0, b.x, 0, b.y)- 90;

		while (aRotation < 0) aRotation +=360;
		while (bRotation < 0) bRotation +=360;

		if (aRotation < bRotation) {
			return -1;
		} else if (aRotation > bRotation) {
			return 1;
		} else {
			return 0;
		}
	}

	internal float getHpPrct() {
		float tot = 0;
		for (int i = 0; i < allParts.length; i++) {
			tot += allParts[i].getHPPrct();
		}
		// Sums each part's percentage and divides by 25; 25 parts at 0.4 each give 0.4.
		return tot / 25;
	}


	private void hoverChild(MovieClip mc, int i) {
		LogicBoss2ForeGroundPart p = new LogicBoss2ForeGroundPart(boss, mc, i, null);
		allParts.push(p);
		boss.addComponent(p);
	}

	public void pulseMc(MovieClip mc) {
		EffectShakeUI.addToActor(this, mc, 20, 20);
	}

	override public void update() {
		base.update();
		updateSpeedRotation();
	}

       private void updateSpeedRotation(){
			// Skips frames where the tween value has not changed; relies on bossRotate having been
			// set by hoverInit.
			if (!tweenNumberSpeedRotation.hasChanged) return;
			for (int i = 0; i < allParts.length; i++) {
				allParts[i].setRotationSpeed(tweenNumberSpeedRotation.value);
			}
			bossRotate.speedRotX = tweenNumberSpeedRotation.value;
			bossRotate.speedRotY = tweenNumberSpeedRotation.value;
	}


	public void setSpeed(float speed) {
		tweenNumberSpeedRotation.gotoValue = speed;
		// The emitter gets the target speed at once, while the parts and the rotation ease toward
		// it.
		logicSlugParticle.setSpeed(speed);
	}

	public void blinkToPopEgg(string str) {
		MovieClip mc = renderComponent.animView.anim.getChildByName(str) as MovieClip;
		if (mc == null) return;
		if (!mc.visible) return;
		EffectBlinking e = EffectBlinking.addToActorWithSpecificMc(this, mc, 60, 0xFFFFFF);
		// The egg pops when the blinking ends; popEggByName checks the child again, since it may
		// have been hidden in the meantime.
		e.callbackOnEnd= new Callback<string>(popEggByName,str);
	 }
	public void popEggByName(string str) {
		MovieClip mc = renderComponent.animView.anim.getChildByName(str) as MovieClip;
		if (mc == null) return;
		if (!mc.visible) return;
		// The egg comes out on the side opposite to the first side id found in the name.
		ModelSide modelSide = getSideFromStr(str).getOpposite();
		popEgg(mc, modelSide);
	}

	ModelSide getSideFromStr(string str) {
		// Tests UP, DOWN, LEFT and RIGHT in that order, so the first id contained in the name
		// wins; a name with no match falls back to UP.
		if (str.IndexOf(ModelSideEnum.UP.id) != -1) return ModelSideEnum.UP;
		if (str.IndexOf(ModelSideEnum.DOWN.id) != -1) return ModelSideEnum.DOWN;
		if (str.IndexOf(ModelSideEnum.LEFT.id) != -1) return ModelSideEnum.LEFT;
		if (str.IndexOf(ModelSideEnum.RIGHT.id) != -1) return ModelSideEnum.RIGHT;
		return ModelSideEnum.UP;
	}

	public void popEgg(MovieClip mc, ModelSide modelSide) {
		// getLogicPart returns null when no part owns the clip, and that null is passed to the
		// egg.
		BossFinal2PogEgg pogEgg = new BossFinal2PogEgg(boss, getLogicPart(mc), modelSide);
		allEggs.push(pogEgg);
	}

	public LogicBoss2ForeGroundPart getLogicPart(MovieClip mc) {
		for (int i = 0; i < allParts.length; i++) {
			LogicBoss2ForeGroundPart p = allParts[i];
			if (p.visual != mc) continue;
			return p;
		 }
		return null;
	}
	public void fadeOut(){
		EffectFadeIn e = EffectFadeIn.addToActor(this, 240, 0x0B0E10);
		e.start();
		e.setFadeToBlack();
		for (int i = 0; i < allEggs.length; i++) {
			allEggs[i].fadeToDestroy ();
		}
	}


}
