/*
 * Draws the hero and its attached visuals on top of the shadow renderer. start caches the Hero and
 * dash component, adds a second render component in the back effects layer for the respawn
 * cooldown visual, resets the inner clip offset and picks the shadow. Each update then, in order:
 * turns the sprite toward the velocity, switches between shield and cooldown visuals by
 * invincibility state, syncs the shape frame, squash-stretches by speed, steps the life gauge, and
 * copies rotation and scale onto the shadow. Named child clips are looked up by name on each
 * access through the closing properties, so they are null whenever the current animation lacks
 * them.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HeroRenderer : ShadowRenderComponent {
	HeroDashComponent heroDash;
	Hero hero;
	RenderComponent cooldownRenderer;
	bool canSquash;
	public bool canUpdateDirection;
	
	public bool squashIdleAnimEnabled = true;
	
	/// <summary>
	/// The shadow sits 4 units below the sprite.
	/// </summary>
	public HeroRenderer(DisplayObjectContainer parentVisal):base(parentVisal){
		shadowOffset.x = 0;
		shadowOffset.y = 4;
	}
	public void Show(bool visible)
	{
		if (animView != null && animView.anim != null) animView.anim.visible = visible;
		if (animShadowView != null && animShadowView.anim != null) animShadowView.anim.visible = visible;
	}
	
	/// <summary>
	/// Set only by setFullPowerForEnding. It shifts every shape frame by 6 and disables both the
	/// speed squash and the idle squash.
	/// </summary>
	bool isFullPower = false;
	
	/// <summary>
	/// While the hero stays invincible, and for 5 more setLife calls afterwards, the life gauge
	/// jumps straight to its target frame instead of stepping one frame per update.
	/// </summary>
	public void SetResurectState()
	{
		justResurected = true;
		ResurectedDelay = 5;
	}
	bool justResurected = false;
	int ResurectedDelay = 0;
	
	
	public override void start(){
		base.start();
		autoUpdateScaleAndRotation = true;
		canSquash = true;
		canUpdateDirection = true;
		hero = actor as Hero;
		heroDash = actor.getComponent(typeof(HeroDashComponent)) as HeroDashComponent;
		// Holds the NULL animation until showCooldown swaps in the cooldown animation, which then
		// plays once instead of looping.
		cooldownRenderer = RenderComponent.addToActor(actor, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.NULL) as RenderComponent;
		cooldownRenderer.animView.isLooping = false;
		PATCH_HeroX();
		setShadowFromAnim(ModelFlashAnimationEnum.HERO_SHAPE);		
		// Must come after hero is cached, because refresh does nothing while hero is null.
		refresh();
	}
	
	protected override void Pool() {
	}


	public void setFullPowerForEnding() {
		isFullPower = true;
		refresh();
	}
	
	void PATCH_HeroX()
	{
		heroMc.x = 0;
		heroMc.y = 0;
	}
	public override void refresh () {
		base.refresh ();
		if (hero != null) {
			int frame = hero.metaPlayer.metaPlayerInfo.GetShape().frame;
			// Full-power shapes sit 6 frames after the normal ones: shape frame 2 shows frame 8.
			if (isFullPower) frame += 6;
			animView.gotoAndStop (frame);
			animShadowView.gotoAndStop (frame);
			if (heroMc != null)
				heroMc.gotoAndStop (frame);
		}
	}	
	
	public override void update(){
		base.update();
		updateDirection();
		updateInvincibility();		
		setSquareFrame();
		squash();
		setLife(hero.lifeComponent.hpPrct);
		PATCH_updateShadow();

	}
	
	void PATCH_updateShadow()
	{
		
		// Rotation is copied before the null check, so the shadow turns even when it has no anim.
		animShadowView.rotation = actor.renderComponent.animView.rotation;
		if (animShadowView.anim == null) return;
		MovieClip animHero = animShadowView.anim.getChildAt (0) as MovieClip;
		if (animHero != null && heroContainerMc != null)
		{
			// The shadow's inner clip takes the sprite scale times the squash scale, so the shadow
			// stretches along with the hero.
			animHero.scaleX = animView.scaleX * heroContainerMc.scaleX;
			animHero.scaleY = animView.scaleY * heroContainerMc.scaleY;
		}
	}

	internal void animBlocked(ModelSide modelSide) {
		// Created on the first block and reused afterwards, so its block count persists between
		// calls.
		LogicHeroExclamation logicExclamation = actor.getComponent <LogicHeroExclamation>();
		if (logicExclamation == null)         {
			logicExclamation = new LogicHeroExclamation();
			actor.addComponent(logicExclamation);
		}
		logicExclamation.tick();
				
		// The hero container and the shadow get the same shake and a 10-unit kick along the
		// blocked side's angle, so they move together.
		animBlockedOnMc(heroContainerMc, modelSide);
		animBlockedOnMc(animShadowView.anim, modelSide);
	}
	
	void animBlockedOnMc(DisplayObject d, ModelSide modelSide) {
		EffectShakeRotateUI shake = EffectShakeRotateUI.addToActor(actor, d, 35);
		EffectKickBackUI kickBack = EffectKickBackUI.addToActor(actor, d, MyMath.myCos(modelSide.getAngle())*10, MyMath.mySin(modelSide.getAngle())*10);
		kickBack.kickbackEase.x = 0.5f;
		kickBack.kickbackEase.y = 0.5f;
	}
	
	void updateInvincibility() {
		// Respawn invincibility hides the shield and shows the cooldown visual. Any other
		// invincibility shows the shield, with its alpha following the dash invincibility timer.
		if(hero.heroCooldown.isInvincible()){
			if(hero.heroCooldown.isInvincibleFromRespawn()){
				hideShield();
				showCooldown();
				updateHeroColorBasedOnCooldown();
			} else{
				showShield();
				updateShieldAlphaBasedOnDashTimeLeft();
			}
		} else{
			hideShield();
			hideCooldown();
		}		
	}
	
	void showCooldown() {
		// The animation is set only once per cooldown period. hideCooldown resets it to NULL, so
		// the next respawn sets it again.
		if(!cooldownRenderer.animView.hasAnim()){
			cooldownRenderer.setAnim(ModelFlashAnimationEnum.HERO_COOLDOWN_ANIM);
			cooldownRenderer.animView.sendToBack();
			cooldownRenderer.animView.anim.alpha = 0.75f;
		}		
	}
	
	void updateHeroColorBasedOnCooldown() {
		// One minus the fraction left: with 30% of the respawn timer remaining, the ratio is 0.7.
		float ratio = 1- hero.heroCooldown.timerInvincibilityFromRespawn.getPrctLeft();
		setCooldown(ratio);
	}
	
	void showShield() {		
		if (heroShieldMc == null) return;		
		heroShieldMc.visible = true;
		heroShieldMc.gotoAndStop(hero.metaPlayer.metaPlayerInfo.GetShape().frame);
	}
	
	void updateShieldAlphaBasedOnDashTimeLeft() {
		// Fades the shield out over the last 10 ticks: a wait of 7 gives alpha 0.7, and 10 or more
		// keeps it at 1.
		int left = (int)hero.heroCooldown.timerInvincibilityFromDash.wait;
		if(left<10){
			setShieldAlpha(left*0.1f);
		} else{
			setShieldAlpha(1);
		}
	}
	
	void setShieldAlpha(float n) {
		if (heroShieldMc == null) return;
		heroShieldMc.alpha = n;
	}
	
	void hideShield() {
		if (heroShieldMc == null) return;
		heroShieldMc.visible = false;
	}
	
	void hideCooldown() {
		cooldownRenderer.setAnim(ModelFlashAnimationEnum.NULL);
	}
	
	
	void updateDirection(){
		if(!canUpdateDirection) return;
		// While dashing, the sprite turns to the velocity with factor 1; otherwise it eases with
		// factor 0.5.
		if(heroDash.isDashing){
			actor.renderComponent.animView.rotation = Utils.GetHomingAngle(actor.renderComponent.animView.rotation, hero.physicComponent.vx, hero.physicComponent.vy, 0, 0, 1f);			
		}
		else{
			actor.renderComponent.animView.rotation = Utils.GetHomingAngle(actor.renderComponent.animView.rotation, hero.physicComponent.vx, hero.physicComponent.vy, 0, 0, 0.5f);
		}
	}
	
	internal void animCrown() {
		RenderComponent.addToActorAndRemoveOnEnd(actor, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM);
		RenderComponent renderComp = RenderComponent.addToActorAndRemoveOnEnd(actor, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_CROWNANIM);
		// The crown child shows the frame matching the player id; if that child is missing, the
		// crown animation plays unchanged.
		MovieClip mc = renderComp.animView.anim.getChildByName("crownMc") as MovieClip;
		if (mc == null)	return;
		mc.gotoAndStop((int)hero.modelPlayer.playerId);		
	}

	
	void setSquareFrame() {
		// Only the standard hero animation carries these child clips, so other animations, such as
		// the win one, are left alone.
		if(!animView.modelAnim.isEquals(ModelFlashAnimationEnum.HERO_ANIM)) {
			return;
		}
		int frame = hero.metaPlayer.metaPlayerInfo.GetShape().frame;
		if (isFullPower) frame += 6;
		bool canCollectGhost = hero.heroCooldown.canCollectGhost();
		// Hides the main square while ghosts cannot be collected, while the back clip keeps
		// following the frame.
		heroMc.visible =  (canCollectGhost);
		heroMc.gotoAndStop(frame);
		animShadowView.gotoAndStop(frame);
		heroBackMc.gotoAndStop(frame);
	}
	
	public void startWinAnim () {
		animView.setAnim(ModelFlashAnimationEnum.HERO_WIN_ANIM);
		animShadowView.setAnim(ModelFlashAnimationEnum.NULL);
		// The win animation has its own child clips, so the shape frame is set on them directly.
		// Clearing canSquash makes squash hold the container at scale 1 afterwards.
		MovieClip squareMc = animView.anim.getChildByName("squareMc") as MovieClip;
		MovieClip squareSpinMc = animView.anim.getChildByName("squareSpinMc") as MovieClip;
		MovieClip heroMc = squareSpinMc == null ? null : squareSpinMc.getChildByName("squareMc") as MovieClip;
		if (squareMc != null) squareMc.gotoAndStop(hero.metaPlayer.metaPlayerInfo.GetShape().frame);
		if (heroMc != null) heroMc.gotoAndStop(hero.metaPlayer.metaPlayerInfo.GetShape().frame);
		canSquash = false;
	}
	
	void squash(){
		if (heroContainerMc == null)             return;
		if(canSquash && canUpdateDirection && !isFullPower){	
			// Stretches x by 3% of speed and squashes y by the same amount: speed 10 gives 1.3 by
			// 0.7. The sprite is turned toward its velocity, so the stretch runs along the motion.
			float val = actor.physicComponent.vx * actor.physicComponent.vx + actor.physicComponent.vy * actor.physicComponent.vy;
			val = MathFlash.sqrt(val);
			heroContainerMc.scaleX = 1+val*0.03f;
			heroContainerMc.scaleY = 1-val*0.03f;
		}
		else{
			heroContainerMc.scaleX = 1;
			heroContainerMc.scaleY = 1;		
		}
	}
	
	
	public void respawnAnim() {
		GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, hero.metaPlayer.metaPlayerInfo.GetShape().respawnAnimId, actor.px, actor.py);
		// Ease 1 on both axes plus an immediate update pin the effect to the hero from its first
		// frame.
		FollowActorComponent follow =  FollowActorComponent.addToActor(fx, actor);
		follow.easeX = 1;
		follow.easeY = 1;
		follow.update();
	}
	
	public void setCooldown(float prct) {
		if (cooldownMc == null) return;		
		// Maps 0..1 onto frames 1..totalFrames: with 20 frames, a prct of 0.5 gives 19*0.5 + 1 =
		// 10.5, truncated to 10.
		int frame = (int)((cooldownMc.totalFrames-1)*prct + 1);
		cooldownMc.gotoAndStop(frame);			
	}
	
	public void setLife(float prct) {		
		MovieClip m = heroLifeMc;
		if (m == null) return;
		// Full health maps to frame 1 and zero health to the last frame: with 11 frames, hp 0.3
		// gives floor(10*0.7 + 1) = 8.
		int frame = (int)MathFlash.floorInt((m.totalFrames-1)*(1-prct) + 1);
		
		if(justResurected && hero.heroCooldown.isInvincible())
		{
			m.gotoAndStop(frame);
			return;
		}
		if(justResurected)
		{
			m.gotoAndStop(frame);			
			ResurectedDelay--;
			if (ResurectedDelay <= 0)
				justResurected = false;
			return;
		}
		// Outside the resurrect window, the gauge moves one frame per update toward its target, so
		// damage and healing animate rather than jump.
		if (frame > m.currentFrame) {
			m.nextFrame();			
		} else if (frame < m.currentFrame){
			m.prevFrame();			
		}
		
	}
	
	public void playFakeHealAnim() {
		respawnAnim();
	}
	
	
	/// <summary>
	/// Null whenever the cooldown renderer has no animation, which is the case after hideCooldown.
	/// </summary>
	public MovieClip cooldownMc{
		get {
			if(!cooldownRenderer.animView.hasAnim()) return null;
			return cooldownRenderer.animView.anim.getChildByName("cooldownMc") as MovieClip;
		}
	}
	public static HeroRenderer addHeroRendererToActor(Actor actor, DisplayObjectContainer parentVisual, ModelFlashAnimation animId) {
		HeroRenderer fs = new HeroRenderer(parentVisual);
		fs.setAnim(animId);
		actor.addComponent(fs);
		return fs;
	}
	public void animIdleSquash() {
		if (isFullPower) return;
		if (!squashIdleAnimEnabled) return;
		EffectSquash es = EffectSquash.addToActor(actor);
		es.numRevolution = 2;
	}
	public void animShakeHit() {
		EffectShake.addToActor(actor, 15, 15);
		EffectBlinking.addToActor(actor, 15, 0xFFFFFF);
		ModelSoundEnum.playRandomHit();
	}
	
	public MovieClip heroLifeMc {
		get {
			if (heroMc == null) return null;
			// The life gauge is the first child of heroMc.
			return heroMc.getChildAt (0) as MovieClip;
		}
	}
	
	public MovieClip heroContainerMc {
		get {
			if(!animView.hasAnim()) return null;
			return animView.anim.getChildByName("heroContainerMc") as MovieClip;
		}
	}
	public MovieClip heroMc {
		get {
			if (heroContainerMc == null) return null;
			return heroContainerMc.getChildByName("heroMc") as MovieClip;
		}
	}
	public MovieClip heroBackMc {
		get {
			if (heroContainerMc == null) return null;
			return heroContainerMc.getChildByName("heroBackMc") as MovieClip;
		}
	}
	public MovieClip heroShieldMc {
		get {
			if (heroContainerMc == null) return null;
			return heroContainerMc.getChildByName("heroShieldMc") as MovieClip;
		}
	}
}

/// <summary>
/// Counts blocked bumps and plays a cursing sound with an exclamation effect once numBlockNeeded
/// have accumulated. The count drops by one whenever its timer completes (tick sets the timer's max
/// to 60), so widely spread blocks do not reach the threshold.
/// </summary>
class LogicHeroExclamation : ActorComponent {	
	int numBlocked = 0;
	public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_EXCLAMATION_SQUARE;
	public int numBlockNeeded = 10;

	RenderComponent lastRender = null;
	SimpleTimer timer = new SimpleTimer();

	public LogicHeroExclamation() {
	}

	public void tick() {
		if (!canTick())
			return;
		numBlocked++;
		timer.waitMax = 60 ;
		if (numBlocked>=numBlockNeeded)
		{
			addExclamation();
			numBlocked = 0;
		}
	}

	private bool canTick()
	{
		// Ticks are ignored while the last exclamation effect is still alive, so exclamations
		// never overlap.
		if (lastRender == null)
			return true;
		if (lastRender.destroyed)
			return true;
		return false;
	}

	void addExclamation() {
		
		// sound ---
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_CURSING);
		// end sound ---
		lastRender = RenderComponent.addToActorAndRemoveOnEnd(actor, CameraFlashContainers.instance.foreFxVisual, modelAnim);
		
	}

	public override void update() {
		base.update();
		timer.update();
		if (!timer.isCompleted())
			return;

		timer.reset();
		if (numBlocked>0) numBlocked--;

	}

	internal void setForHelico() {
		// Lowers the threshold to 5; the animation assigned is the same as the default.
		numBlockNeeded = 5 ;
		modelAnim = ModelFlashAnimationEnum.FX_EXCLAMATION_SQUARE;
	}
}
