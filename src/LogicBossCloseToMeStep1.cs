/*
 * Attack and reaction logic for the CloseToMe boss. It starts the intro animation and switches to
 * idle when the intro ends. It offers three attacks: orbs fired in a rotating direction, tears
 * thrown to both sides, and random cry animations. animPhase selects which pool the cry animations
 * come from. Tear velocities come from randomFromMetaSpawn, indexed by the running numParticle
 * counter.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossCloseToMeStep1 : ActorComponent {
	
	BossCloseToMe boss;
	public float rot;
	/// <summary>
	/// Each tear consumes three consecutive indices (vx, vy, gravY), so one shootTears call
	/// advances this by 6. Adding or reordering a draw shifts every later tear's values.
	/// </summary>
	int numParticle;
	/// <summary>
	/// Selects the cry pool: 1 = five small cries, 2 = small plus three big, 3 = five big, 4 = five
	/// pink plus five big. Any other value falls back to pool 1.
	/// </summary>
	public int animPhase = 1;

	VectorFlash<ModelFlashAnimation> randomAnimPhase1 = createPhaseAnim1();
	VectorFlash<ModelFlashAnimation> randomAnimPhase2 = createPhaseAnim2();
	VectorFlash<ModelFlashAnimation> randomAnimPhase3 = createPhaseAnim3();
	VectorFlash<ModelFlashAnimation> randomAnimPhase4 = createPhaseAnim4();

	public LogicBossCloseToMeStep1(BossCloseToMe pBoss) {
		boss = pBoss;
	}

	public override void start() {
		base.start();
		boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_INTRO_ANIM);
		boss.renderComponent.animView.isLooping = false;
		boss.renderComponent.animView.addEndCallback(new Callback(onIntroFinish));
	}

	void onIntroFinish() {
		boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_IDLE);
	}

	/// <summary>
	/// The orb starts at the boss with zero velocity and accelerates at 0.2 along rot. rot then
	/// advances by 31, so consecutive orbs fan out around the boss.
	/// </summary>
	public void shootOrb() {
		EffectKickBack.addToActor(boss,0,-10);
		float speed = 0.2f;
		RoundSpikes spike = new RoundSpikes();
		spike.px = boss.px;
		spike.py = boss.py;
		spike.physicComponent.vx = 0;
		spike.physicComponent.vy = 0;
		spike.physicComponent.gravX = MyMath.myCos(rot)* speed;
		spike.physicComponent.gravY = MyMath.mySin(rot) * speed;
		spike.size = 50;
		spike.hasFxOnStart = false;
		spike.refresh();

		rot += 31;
	}

	public void shootTears() {
		animBug();
		shootTearsLeft();
		shootTearsRight();
	}

	/// <summary>
	/// Restarts the chosen cry at frame 1 and adds a shake. Kick-back is added only when none is
	/// present, so repeated calls do not stack it, unlike shootOrb.
	/// </summary>
	public void animBug() {
		boss.SetAnimAndCol(getRandomCry());
		boss.renderComponent.animView.gotoAndPlay(1);
		EffectShakeRotateUI.addToActor(boss, boss.renderComponent.animView.anim, 15);
		if (boss.getComponent(typeof(EffectKickBack)) == null) {
			EffectKickBack.addToActor(boss, 0, -10 );
		}
	}

	/// <summary>
	/// Same as animBug, but first sets animPhase to 4 and leaves it there, so later animBug and
	/// shootTears calls also use the pink pool.
	/// </summary>
	public void animBugRandom() {
		animPhase = 4;
		boss.SetAnimAndCol(getRandomCry());
		boss.renderComponent.animView.gotoAndPlay(1);
		EffectShakeRotateUI.addToActor(boss, boss.renderComponent.animView.anim, 15);
		if (boss.getComponent(typeof(EffectKickBack)) == null) {
			EffectKickBack.addToActor(boss, 0, -10 );
		}
	}

	ModelFlashAnimation getRandomCry() {
		if (animPhase == 1) {
			return getRandomInVector(randomAnimPhase1);
		} else if (animPhase == 2) {
			return getRandomInVector(randomAnimPhase2);
		} else if (animPhase == 3) {
			return getRandomInVector(randomAnimPhase3);
		} else if (animPhase == 4) {
			return getRandomInVector(randomAnimPhase4);
		}
		return getRandomInVector(randomAnimPhase1);
	}

	 /// <summary>
	 /// Scales Random.value by the vector length and floors it, e.g. 0.5 with 8 entries picks index
	 /// 4.
	 /// </summary>
	 ModelFlashAnimation getRandomInVector(VectorFlash<ModelFlashAnimation> v) {
		return v[UnityEngine.Mathf.FloorToInt(UnityEngine.Random.value * v.Length)];
	}

	public void shootTearsRight() {
		float gravity = 0.1f;
		RoundSpikes spike = createRoundSpikesForTears();
		// Offsets follow the boss scale: at scale 0.5 the tear starts 20 units right and 5 units
		// up.
		spike.px = boss.px + 40 * boss.logicScale.getScale();
		spike.py = boss.py - 10 * boss.logicScale.getScale();
		// With r as the metaSpawn value, vx = 2r + 1 (r = 0.5 gives 2, to the right). vy = -2r
		// moves upward, and gravY = 0.1r + 0.1 pulls it back down.
		spike.physicComponent.vx = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++) * 2 + 1;
		spike.physicComponent.vy = (MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++)) * -2;
		spike.physicComponent.gravY = (MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++)) * 0.1f + gravity;
	}

	public void shootTearsLeft() {
		float gravity = 0.1f;
		RoundSpikes spike = createRoundSpikesForTears();
		spike.px = boss.px - 40 * boss.logicScale.getScale();
		spike.py = boss.py - 10 * boss.logicScale.getScale();
		// Mirror of the right tear: vx = -2r - 1, so r = 0.5 gives -2, to the left.
		spike.physicComponent.vx = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++) * -2 - 1;
		spike.physicComponent.vy = (MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++)) * -2;
		spike.physicComponent.gravY = (MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle++)) * 0.1f + gravity;

	}
	 /// <summary>
	 /// Tear size scales with the boss, e.g. 25 at scale 1 and 12.5 at scale 0.5. The spike is
	 /// moved to the foreground effects layer, given the tear animation, and rotated to follow its
	 /// motion.
	 /// </summary>
	 RoundSpikes createRoundSpikesForTears() {
		RoundSpikes spike = new RoundSpikes();
		spike.size = 25f * boss.logicScale.getScale();
		spike.physicComponent.gravX = 0;
		spike.hasFxOnStart = false;
		spike.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.foreFxVisual);
		spike.renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_CLOSETOME_TEARS_ANIM);
		spike.addComponent(new LogicRotateBasedOnPhysic());
		spike.refresh();	
		return spike;
	}

	static VectorFlash<ModelFlashAnimation> createPhaseAnim1() {
		VectorFlash<ModelFlashAnimation> v = new VectorFlash<ModelFlashAnimation>();
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_3_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_4_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_5_ANIM);
		return v;
	}

	static VectorFlash<ModelFlashAnimation> createPhaseAnim2() {
		VectorFlash<ModelFlashAnimation> v = new VectorFlash<ModelFlashAnimation>();
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_3_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_4_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_5_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_3_ANIM);
		return v;
	}

	static VectorFlash<ModelFlashAnimation> createPhaseAnim3() {
		VectorFlash<ModelFlashAnimation> v = new VectorFlash<ModelFlashAnimation>();
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_3_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_4_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_5_ANIM);
		return v;
	}

	 static VectorFlash<ModelFlashAnimation> createPhaseAnim4() {
		VectorFlash<ModelFlashAnimation> v = new VectorFlash<ModelFlashAnimation>();
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_PINK_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_PINK_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_PINK_3_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_PINK_4_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_PINK_5_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_1_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_2_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_3_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_4_ANIM);
		v.push(ModelFlashAnimationEnum.BOSS_CLOSETOME_CRY_BIG_5_ANIM);
		return v;
	}
}
