/*
 * Builds a looping, spinning ring of parts that follows the boss. Children named childMc0,
 * childMc1 and so on each become a LogicBoss2ForeGroundPart, with the boss passed as the fourth
 * argument. Every update copies the boss position onto this foreground and then places each child
 * on a circle of the given radius. The circle's angle grows by an eased speed that starts at 0.
 * Damage goes through loseHPOnPart to the first living part from either end, and the two speed
 * tweens only run once start() attaches them to the boss.
 */
using UnityEngine;
using Assets.src.com.jsb.effect;

public class BossFinal2ForegroundTillItsOverRound : GameEffect {

	public BossFinal2 boss;
	VectorFlash<MovieClip> allChild = new VectorFlash<MovieClip>();
	/// <summary>
	/// Parts that match allChild index for index; hoverInit rebuilds both lists.
	/// </summary>
	VectorFlash<LogicBoss2ForeGroundPart> allParts = new VectorFlash<LogicBoss2ForeGroundPart>();
	VectorFlash<BossFinal2PogEgg> allEggs = new VectorFlash<BossFinal2PogEgg>();
	TweenNumberComponent tweenNumberSpeedRotation;

	TweenNumberComponent tweenRotatteSpeed;
	/// <summary>
	/// Accumulated ring angle, added to every child's base angle; it keeps growing without
	/// wrapping.
	/// </summary>
	public float rotation;


	 public BossFinal2ForegroundTillItsOverRound(BossFinal2 pBoss) {
        boss = pBoss;
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_3_ANIM);
		renderComponent.animView.isLooping = true;

		tweenNumberSpeedRotation = new TweenNumberComponent();
		tweenNumberSpeedRotation.gotoValue = 1;
		tweenNumberSpeedRotation.value = 1;
		tweenNumberSpeedRotation.ease = .1f;

		tweenRotatteSpeed = new TweenNumberComponent();
		tweenRotatteSpeed.gotoValue = 1;
		// Starts at 0 and eases toward 1 in small steps, so the ring speeds up gradually instead
		// of jumping.
		tweenRotatteSpeed.value = 0;
		tweenRotatteSpeed.ease = .01f;

		sellAllChildVisible(true);
		hoverInit();
	}


	public override void destroy() {
		base.destroy();

		destroyEffectRotate();
		tweenNumberSpeedRotation.destroyAndRemoveFromActor ();
		tweenRotatteSpeed.destroyAndRemoveFromActor ();

		while(allEggs.Length >0){
			BossFinal2PogEgg e = allEggs.pop();
			e.destroy();
		}
	}

	public override void start() {
		base.start();
		boss.addComponent(tweenNumberSpeedRotation);
		boss.addComponent(tweenRotatteSpeed);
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
	}

	public void pulse(){

		MovieClip a = renderComponent.animView.anim;
		for (int i = 0; i < a.numChildren; i++) {
			MovieClip mc = a.getChildAt(i) as MovieClip;
			CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<MovieClip>(pulseMc,mc), MathFlash.random()*50);
		}
	}
	public void hoverInit() {
		destroyEffectRotate();

		allParts = new VectorFlash<LogicBoss2ForeGroundPart>();
		fillChildrenArray();

		for (int i = 0; i < allChild.length; i++) {
			hoverChild(allChild[i],i);
		}
	}
	void fillChildrenArray() {
		// Children are found by suffix from childMc0 upward until the first missing name, and that
		// order fixes each child's slot on the circle.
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
		LogicBoss2ForeGroundPart p = new LogicBoss2ForeGroundPart(boss, mc, i,boss);
		p.gotoFrame.spd = 3;
		p.rotateUI.enabled = false;
		// Max HP is ceil(20 times the boss multiplier): a multiplier of 1.5 gives 30, and 1.25
		// gives 25.
		p.setHpMax ( MathFlash.ceilInt ( 20f*boss.getHpMul()) );
		// The debug flag makes each part die in one hit.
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

		// The foreground tracks the boss every frame, and the children are then laid out around
		// that point.
		updatePosition();
		updateRotaitonOnItself();
	}
	internal float getHpPrct() {
		float tot = 0;
		for (int i = 0; i < allParts.length; i++) {
			tot += allParts[i].getHPPrct();
		}
		// Sums the part percentages and divides by 8; eight parts at 0.5 each give 0.5.
		return tot / 8;
	}
	void updateRotaitonOnItself() {
		rotation += tweenRotatteSpeed.value;
		// Children are spread evenly: with 8 children they sit 45 apart, the first at 15 plus the
		// accumulated rotation.
		float angleDiff =  360f/allChild.length ;
		float angleBase =  15 + rotation;
		for (int i = 0; i < allChild.length; i++) {
			MovieClip mc = allChild[i];
			// Positions are relative to this foreground, at a fixed radius from it.
			mc.x = MyMath.myCos(angleBase)*radius;
			mc.y = MyMath.mySin(angleBase)*radius;
			angleBase += angleDiff;
		}
	}
	/// <summary>
	/// Distance of every child from the centre of the ring; it is read every frame, so changing it
	/// moves the ring at once.
	/// </summary>
	public float radius = 250;
	void updatePosition(){
		px = boss.px;
		py = boss.py;
	}

       void updateSpeedRotation(){
			// Pushes to the parts only when the value has changed; this ring has no boss rotation
			// effect to update.
			if (!tweenNumberSpeedRotation.hasChanged) return;
			for (int i = 0; i < allParts.length; i++) {
				allParts[i].setRotationSpeed(tweenNumberSpeedRotation.value);
			}
	}

	internal void animHit() {
		for (int i = 0; i < allParts.length; i++) {
			// All parts play their hit at once, with no delay.
			allParts[i].animHit();
		}
	}

	public void setSpeed(float speed) {
		tweenNumberSpeedRotation.gotoValue = speed;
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

	public void loseHPOnPart(int dmg) {
		// Left is searched from the end of the list and right from the start; a single living part
		// can be both.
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

		// A null side has no living part, so the damage is dropped.
		if(part== null)return;
		part.loseHP(dmg);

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
	public void killRest() {
		int time = 0;
		for (int i = 0; i < allParts.length; i++) {
			LogicBoss2ForeGroundPart p = allParts[i];
			if (p.isDead()) continue;
			// The k-th living part dies after a wait of 2*k, queued on the boss.
			CallbackWaitEffect.addWaitCallFctToActor ( boss, p.killQuick , time);
			time +=2;
		}
	}


}
