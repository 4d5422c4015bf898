/*
 * Spawns an egg on one foreground part of the final boss and runs it through two phases. The
 * constructor registers it as an enemy and draws it behind the other enemy visuals at the part's
 * position. It also adds a constant shake. start() hides the part, releases a caterpillar and
 * bursts 25 large particles, then drips one small particle each time a one-unit timer completes.
 * After a 2500 wait, onCaterpillarOut stops the shake, squashes and fades the egg, and update then
 * eases it after the part. Particle spread comes from indexed draws on the boss's metaSpawn,
 * advanced through randomIndex.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class BossFinal2PogEgg : Actor
{
	private ModelSide modelSide;

	private LogicBoss2ForeGroundPart logicPart;

	private BossFinal2 boss;

	/// <summary>
	/// Next index into the boss's metaSpawn draws; each large or small particle uses two indices.
	/// </summary>
	private int randomIndex;

	private EffectShakeConstant effectShake;

	/// <summary>
	/// True from start() until onCaterpillarOut. It switches small-particle spawning on and
	/// position easing off.
	/// </summary>
	private bool caterpillarGoingOut;

	private SimpleTimer particleTimer;

	/// <summary>
	/// Base particle speed: 10 by default, 5 for horizontal sides, -3 for DOWN. The DOWN check runs
	/// second, so it wins over the horizontal one.
	/// </summary>
	private float speedParticle = 10f;

	private bool isFadingOut;

	public BossFinal2PogEgg(BossFinal2 pBoss, LogicBoss2ForeGroundPart pLogicPart, ModelSide pModelSide)
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		this.logicPart = pLogicPart;
		this.modelSide = pModelSide;
		this.boss = pBoss;
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemy2Visual, ModelFlashAnimationEnum.FX_EGG_OPEN_ANIM);
		this.renderComponent.animView.setScale(0.55f);
		this.renderComponent.animView.isLooping = false;
		// The egg faces the clockwise neighbour of its side, the same angle the shake in
		// createShake uses.
		this.renderComponent.animView.rotation = modelSide.getNextClockWise().getAngle();
		this.renderComponent.animView.sendToBack();
		this.particleTimer = new SimpleTimer();
		this.particleTimer.waitMax = 1f;
		this.particleTimer.reset();
		if (modelSide.isHorizontal)
		{
			this.speedParticle = 5f;
		}
		if (modelSide.isEquals(ModelSideEnum.DOWN))
		{
			this.speedParticle = -3f;
		}
		// The egg begins exactly on the part's visual; checkToUpdatePos later keeps it near there.
		this.px = this.logicPart.visual.x;
		this.py = this.logicPart.visual.y;
		this.createShake();
		this.refresh();
	}

	public override void start()
	{
		base.start();
		this.logicPart.visual.visible = false;
		this.logicPart.setInvisible();
		this.caterpillarGoingOut = true;
		GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_BUBBLE_POP_ANIM, this.logicPart.visual.x, this.logicPart.visual.y);
		this.createParticleGroup();
		this.createCaterpillar();
		// onCaterpillarOut ends the going-out phase, so the small-particle drip runs only during
		// this wait.
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(this, new Action(this.onCaterpillarOut), 2500f, true);
	}

	private void onCaterpillarOut()
	{
		this.effectShake.enabled = false;
		EffectSquash effectSquash = EffectSquash.addToActor(this);
		effectSquash.numRevolution = 2;
		effectSquash.xScaleMax = 0.1f;
		effectSquash.yScaleMax = -0.1f;
		EffectFadeOut.addToActor(this, 10, 16777215u);
		this.caterpillarGoingOut = false;
	}

	private void createShake()
	{
		this.effectShake = (this.addComponent(new EffectShakeConstant()) as EffectShakeConstant);
		float angle = this.modelSide.getNextClockWise().getAngle();
		// The shake force has length 5 along the clockwise-neighbour angle; where cos is 1 and sin
		// is 0 it is (5, 0).
		this.effectShake.shakeForceX = MyMath.myCos(angle) * 5f;
		this.effectShake.shakeForceY = MyMath.mySin(angle) * 5f;
	}

	private void createCaterpillar()
	{
		float offset = 25f;
		BossFinal2Caterpillar bossFinal2Caterpillar = BossFinal2Caterpillar.create();
		bossFinal2Caterpillar.syncWithMusic(ModelSpawnEnum.BOSS_FINAL_BOSS_2_CATERPILLAR, this.boss);
		bossFinal2Caterpillar.rotSpeed = 4f;
		bossFinal2Caterpillar.speed = 5f;
		bossFinal2Caterpillar.wiggleAngle = 30f;
		bossFinal2Caterpillar.rotationBase = this.modelSide.getAngle();
		ModelSide nextCounterClockWise = this.modelSide.getNextCounterClockWise();
		// The caterpillar is placed 25 units from the part along the counter-clockwise neighbour
		// direction.
		bossFinal2Caterpillar.px = this.logicPart.visual.x + MyMath.myCos(nextCounterClockWise.getAngle()) * offset;
		bossFinal2Caterpillar.py = this.logicPart.visual.y + MyMath.mySin(nextCounterClockWise.getAngle()) * offset;
		bossFinal2Caterpillar.skipWarningTime();
	}

	public void createParticleGroup()
	{
		// Opening burst of 25 large pieces. Each uses two draws, which advances randomIndex by 50.
		for (int i = 0; i < 25; i++)
		{
			this.createParticle();
		}
	}

	public override void update()
	{
		base.update();
		this.checkToCreateCrap();
		this.checkToUpdatePos();
	}

	private void checkToUpdatePos()
	{
		if (this.caterpillarGoingOut)
		{
			return;
		}
		if (this.isFadingOut)
		{
			return;
		}
		// Closes 10% of the remaining gap each update. A gap of 100 becomes 90, then 81, so the
		// egg lags smoothly behind a moving part.
		this.px += (this.logicPart.visual.x - this.px) * 0.1f;
		this.py += (this.logicPart.visual.y - this.py) * 0.1f;
	}

	private void checkToCreateCrap()
	{
		if (!this.caterpillarGoingOut)
		{
			return;
		}
		// The timer advances only in the going-out phase, so no small particles appear after
		// onCaterpillarOut.
		this.particleTimer.update();
		if (!this.particleTimer.isCompleted())
		{
			return;
		}
		this.createParticleSmall();

		// Resetting after each spawn makes the drip periodic instead of firing every frame once
		// the timer completes.
		this.particleTimer.reset();
	}

	private BossFinal2Ammo createParticle()
	{
		// One draw drives speed, scale and side offset together, so larger pieces are slower and
		// sit toward one end of the spread.
		float draw = MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.randomIndex++);
		// Example with speedParticle 10 and draw 0.4: speed = 5 + 2 = 7, and scale = 0.6 * 0.5 +
		// 0.5 = 0.8. Scale stays within 0.5 to 1.
		float speed = this.speedParticle * 0.5f + draw * 5f;
		float scale = (1f - draw) * 0.5f + 0.5f;
		BossFinal2Ammo bossFinal2Ammo = new BossFinal2Ammo();
		bossFinal2Ammo.scaleUp = false;
		bossFinal2Ammo.speedUpOnStart = false;
		bossFinal2Ammo.renderComponent.animView.setScale(scale);
		bossFinal2Ammo.renderComponent.animView.anim.rotation = MathFlash.random() * 360f;
		bossFinal2Ammo.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
		bossFinal2Ammo.renderComponent.animView.sendToBack();
		bossFinal2Ammo.physicComponent.gravY = 0.2f;
		float angle = this.modelSide.getAngle();
		// A second draw aims the piece within 30 either side of the side's angle.
		float direction = angle + MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.randomIndex++) * 60f - 30f;
		bossFinal2Ammo.physicComponent.vx = MyMath.myCos(direction) * speed;
		bossFinal2Ammo.physicComponent.vy = MyMath.mySin(direction) * speed;
		ModelSide nextCounterClockWise = this.modelSide.getNextCounterClockWise();
		// Offset across the side runs from -100 to 100; draw 0.4 gives -20.
		bossFinal2Ammo.px = this.px + MyMath.myCos(nextCounterClockWise.getAngle()) * (draw * 200f - 100f);
		bossFinal2Ammo.py = this.py + MyMath.mySin(nextCounterClockWise.getAngle()) * (draw * 200f - 100f);
		return bossFinal2Ammo;
	}

	private void createParticleSmall()
	{
		float draw = MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.randomIndex++);
		// Small pieces use the full speedParticle, half the scale range (0.25 to 0.5), half the
		// spread (±15) and half the offset (±50). Draw 0.4 with speedParticle 10 gives speed 12,
		// scale 0.4 and offset -10.
		float speed = this.speedParticle + draw * 5f;
		float scale = (1f - draw) * 0.25f + 0.25f;
		BossFinal2Ammo bossFinal2Ammo = new BossFinal2Ammo();
		bossFinal2Ammo.scaleUp = false;
		bossFinal2Ammo.speedUpOnStart = false;
		bossFinal2Ammo.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_AMMO_ROUND_ANIM);
		bossFinal2Ammo.renderComponent.animView.setScale(scale);
		bossFinal2Ammo.renderComponent.animView.anim.rotation = MathFlash.random() * 360f;
		bossFinal2Ammo.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
		bossFinal2Ammo.renderComponent.animView.sendToBack();
		// Pulled down harder than the large burst pieces, which use 0.2.
		bossFinal2Ammo.physicComponent.gravY = 0.5f;
		float angle = this.modelSide.getAngle();
		float direction = angle + MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.randomIndex++) * 30f - 15f;
		bossFinal2Ammo.physicComponent.vx = MyMath.myCos(direction) * speed;
		bossFinal2Ammo.physicComponent.vy = MyMath.mySin(direction) * speed;
		ModelSide nextCounterClockWise = this.modelSide.getNextCounterClockWise();
		bossFinal2Ammo.px = this.px + MyMath.myCos(nextCounterClockWise.getAngle()) * (draw * 100f - 50f);
		bossFinal2Ammo.py = this.py + MyMath.mySin(nextCounterClockWise.getAngle()) * (draw * 100f - 50f);
	}

	public void fadeToDestroy()
	{
		// The check makes repeated calls harmless: a second call finds the existing EffectFadeIn
		// and adds nothing.
		if (this.getComponent(typeof(EffectFadeIn)) != null)
		{
			return;
		}
		EffectFadeIn effectFadeIn = EffectFadeIn.addToActor(this, 240, 724496u);
		effectFadeIn.start();
		effectFadeIn.setFadeToBlack();
	}
}
