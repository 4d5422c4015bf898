/*
 * Builds a second foreground ring whose parts carry their own hit points. Children named childMc0,
 * childMc1 and so on each become a LogicBoss2ForeGroundPart attached to the boss, with this
 * foreground passed in. Damage goes through loseHPOnPart to the first living part found from
 * either end of the list, and getHpPrct averages the parts' health. An eased speed, attached to
 * the boss in start(), is pushed to the parts and to an EffectRotate on the boss whenever it
 * changes. replacePart moves the targets of living parts onto start positions, and killRest and
 * animHit spread their calls over time.
 */
using UnityEngine;
using Assets.src.com.jsb.effect;

public class BossFinal2ForegroundTillItsOver : GameEffect {

	public BossFinal2 boss;
	VectorFlash<MovieClip> allChild = new VectorFlash<MovieClip>();
	VectorFlash<LogicBoss2ForeGroundPart> allParts = new VectorFlash<LogicBoss2ForeGroundPart>();
	VectorFlash<BossFinal2PogEgg> allEggs = new VectorFlash<BossFinal2PogEgg>();
	TweenNumberComponent tweenNumberSpeedRotation;
	public EffectRotate bossRotate;
	public EffectBreathingInScale bossBreath;


	 public BossFinal2ForegroundTillItsOver(BossFinal2 pBoss) {
        boss = pBoss;
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_2_ANIM);

		tweenNumberSpeedRotation = new TweenNumberComponent();
		tweenNumberSpeedRotation.gotoValue = 1;
		tweenNumberSpeedRotation.value = 1;
		// Value and target are both 1, so nothing eases until setSpeed sets a new target.
		tweenNumberSpeedRotation.ease = .1f;


		sellAllChildVisible(true);
		hoverInit();
	}


	public override void destroy() {
		base.destroy();

		destroyEffectRotate();
		// The tween is attached only in start(), so the actor check covers a destroy that comes
		// before start.
		if (tweenNumberSpeedRotation.actor != null) tweenNumberSpeedRotation.destroyAndRemoveFromActor();

		while(allEggs.Length >0){
			BossFinal2PogEgg e = allEggs.pop();
			e.destroy();
		}
	}

	public override void start() {
		base.start();
		boss.addComponent(tweenNumberSpeedRotation);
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
			CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<MovieClip>(pulseMc,mc), MathFlash.random()*50);
		}
	}
	public void hoverInit() {
		// Removes earlier parts and boss effects so that a repeated call does not stack them.
		destroyEffectRotate();

		allParts = new VectorFlash<LogicBoss2ForeGroundPart>();
		// Part order follows the numeric suffix of the child names, not their angle.
		fillChildrenArray();
		for (int i = 0; i < allChild.length; i++) {
			hoverChild(allChild[i],i);
		}

		bossRotate = EffectRotate.addToActorAdvanced(boss, 25, 25); 
		bossRotate.rotX = 0;
		bossRotate.rotY = 0;

		bossBreath = new EffectBreathingInScale(boss.renderComponent.animView.anim);
		bossBreath.actorToMove = boss;
		addComponent(bossBreath);

		bossBreath.rot = 0;
		bossBreath.scaleStart = 1;
		bossBreath.rotSpeed = 1.5f;
	}
	void fillChildrenArray() {
		// Scans childMc0, childMc1 and upward, and stops at the first missing name, so a gap ends
		// the list: with childMc0 to childMc4 plus childMc6, only five are taken.
		allChild = new VectorFlash<MovieClip>();

		MovieClip a = renderComponent.animView.anim;

		string nameOrigi ="childMc";
		int numOrigin = 0;
		string name = nameOrigi + numOrigin;
		MovieClip mc = a.getChildByName ( name) as MovieClip;
		while (mc!= null){
			allChild.push(mc);
			numOrigin ++;
			name = nameOrigi + numOrigin;
			mc = a.getChildByName ( name) as MovieClip;
		}
	}
	public void animIntro(){

		for (int i = 0; i < allParts.length; i++) {
			allParts[i].startIntro();
		}
	}
	private void hoverChild(MovieClip mc, int i) {
		LogicBoss2ForeGroundPart p = new LogicBoss2ForeGroundPart(boss, mc, i,this);
		// Max HP scales with the boss multiplier and rounds up: a multiplier of 1.5 gives 9, and
		// 1.2 gives ceil(7.2) = 8.
		p.setHpMax ( MathFlash.ceilInt ( 6f*boss.getHpMul()) );
		// The debug flag makes every part die in one hit.
		if(VersionInfo.DEBUG_LastBoss0Life)p.setHpMax (1);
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
			if (!tweenNumberSpeedRotation.hasChanged) return;
			for (int i = 0; i < allParts.length; i++) {
				allParts[i].setRotationSpeed(tweenNumberSpeedRotation.value);
			}
			bossRotate.speedRotX = tweenNumberSpeedRotation.value;
			bossRotate.speedRotY = tweenNumberSpeedRotation.value;
	}

	internal float getHpPrct() {
		float tot = 0;
		for (int i = 0; i < allParts.length; i++) {
			tot += allParts[i].getHPPrct();
		}
		// Average of the part percentages; with no parts this is 0/0 and gives NaN.
		return tot / allParts.length;
	}

	public void setSpeed(float speed) {
		tweenNumberSpeedRotation.gotoValue = speed;
	}

	public void blinkToPopEgg(string str) {
		MovieClip mc = renderComponent.animView.anim.getChildByName(str) as MovieClip;
		if (mc == null) return;
		if (!mc.visible) return;
		// The egg pops when the 60-long blink ends, and popEggByName checks the child again
		// because it may have been hidden in the meantime.
		EffectBlinking e = EffectBlinking.addToActorWithSpecificMc(this, mc, 60, 0xFFFFFF);
		e.callbackOnEnd= new Callback<string>(popEggByName,str);
	 }

	internal void animHit() {
		for (int i = 0; i < allParts.length; i++) {
			// Part i plays its hit after i*0.5 + 1, so part 0 starts at 1, part 1 at 1.5 and part
			// 2 at 2; the callbacks are queued on the boss.
			CallbackWaitEffect.addWaitCallFctToActor ( boss, allParts[i].animHit , i*0.5f + 1);
		}
	}

	public void popEggByName(string str) {
		MovieClip mc = renderComponent.animView.anim.getChildByName(str) as MovieClip;
		if (mc == null) return;
		if (!mc.visible) return;
		// The egg comes from the side opposite to the first side id in the name.
		ModelSide modelSide = getSideFromStr(str).getOpposite();
		popEgg(mc, modelSide);
	}

	ModelSide getSideFromStr(string str) {
		// UP, DOWN, LEFT and RIGHT are tested in order, and the first contained id wins; no match
		// gives UP.
		if (str.IndexOf(ModelSideEnum.UP.id) != -1) return ModelSideEnum.UP;
		if (str.IndexOf(ModelSideEnum.DOWN.id) != -1) return ModelSideEnum.DOWN;
		if (str.IndexOf(ModelSideEnum.LEFT.id) != -1) return ModelSideEnum.LEFT;
		if (str.IndexOf(ModelSideEnum.RIGHT.id) != -1) return ModelSideEnum.RIGHT;
		return ModelSideEnum.UP;
	}

	public void popEgg(MovieClip mc, ModelSide modelSide) {
		// A clip that belongs to no part yields null here.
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

	public void replacePart() {
		int indexGotoStart = 0;
		int indexLimit = 12;
		LogicBoss2ForeGroundPart p;
		LogicBoss2ForeGroundPart pToCopy;
		// First pass: the k-th living part gets the start position of part k. With 16 parts and
		// parts 0 to 3 dead, part 4 goes to part 0's place and part 15 to part 11's.
		for (int i = 0; i < allParts.length; i++) {
			p = allParts[i];
			if (p.isDead()) continue;
			pToCopy = allParts[indexGotoStart%allParts.length];
			p.logicGoto.gotoPos.x = pToCopy.startPos.x;
			p.logicGoto.gotoPos.y = pToCopy.startPos.y;
			indexGotoStart ++;
		}

		// Second pass walks from the last index down to indexLimit + 1. Each living part there
		// takes a start position counted down from the end, so in the example above parts 15, 14
		// and 13 return to their own places.
		indexGotoStart  = allParts.length-1;
		for (int i = allParts.length-1; i > indexLimit; i--) {
			p = allParts[i];
			if (p.isDead()) continue;
			pToCopy = allParts[indexGotoStart%allParts.length];
			p.logicGoto.gotoPos.x = pToCopy.startPos.x;
			p.logicGoto.gotoPos.y = pToCopy.startPos.y;
			indexGotoStart --;
		}


	}

	public void loseHPOnPart(int dmg) {
		// Left is searched from the end of the list and right from the start; when only one part
		// is alive, both can be the same part.
		LogicBoss2ForeGroundPart pLeft = getFirstNotDeadLeft();
		LogicBoss2ForeGroundPart pRight = getFirstNotDeadRight();
		if (pLeft== null) {
			dmgPart(pRight,dmg);
			return;
		}
		if (pRight== null){
			dmgPart(pLeft,dmg);
			return;
		}
		// When both sides have a living part, a coin flip picks the one that is hit.
		if(MathFlash.random()<.5f) dmgPart(pLeft,dmg);
		else dmgPart(pRight,dmg);

	}

	void dmgPart(LogicBoss2ForeGroundPart part,int dmg){

		// Null means no living part was found on that side, and the damage is dropped.
		if(part== null)return;
		part.loseHP(dmg);

	}

	public void killRest() {
		int time = 0;
		for (int i = 0; i < allParts.length; i++) {
			LogicBoss2ForeGroundPart p = allParts[i];
			if (p.isDead()) continue;
			// Living parts die one after another, the k-th living one after a wait of 2*k, queued
			// on the boss.
			CallbackWaitEffect.addWaitCallFctToActor ( boss, p.killQuick , time);
			time +=2;
		}
	}

	public LogicBoss2ForeGroundPart getFirstNotDeadLeft() {
		for (int i = allParts.Length-1; i >0; i--) {
			LogicBoss2ForeGroundPart p=allParts[i];
			if (!p.isDead()) return p;
		}
		return null;
	}

	public LogicBoss2ForeGroundPart getFirstNotDeadRight() {
		for (int i = 0; i < allParts.length; i++) {
			LogicBoss2ForeGroundPart p=allParts[i];
			if (!p.isDead()) return p;
		}
		return null;
	}


}
