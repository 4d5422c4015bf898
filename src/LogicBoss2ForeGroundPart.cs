/*
 * Runs one destructible piece of BossFinal2's foreground, wrapped around a MovieClip. It adds
 * rotation, breathing-scale and frame-goto components to the boss actor, and it keeps its own hit
 * points. The constructor reads the side from the clip's name, stores the start position and then
 * calls init, which offsets the animation phases by index. When a collision actor is given, init
 * also adds a LogicCollisionWithFullPowerPart, which calls loseHP on hits. At zero hp the clip is
 * hidden and the background's "till it's over" foreground replaces the part. Each update eases the
 * clip's hp bar toward the current hp ratio.
 */
using UnityEngine;
using System;
using Assets.src.com.galdetra.effect;

public class LogicBoss2ForeGroundPart : ActorComponent {
    public EffectRotateUI rotateUI;
    public EffectBreathingInScale breathe;
    public LogicGotoFrame gotoFrame;

    public MovieClip visual;
    public BossFinal2 boss;

    int index;
    int hp;
    /// <summary>
    /// Default max hp; setHpMax replaces it and refills hp to the new value.
    /// </summary>
    int hpMax = 6;

    LogicCollisionWithFullPowerPart logicCollisionWithFullPower;
    public EffectGotoEaseOutUI logicGoto;

    ModelSide modelSide;
    public Point startPos;
    public Actor actorToAdddCollisionOn;

    /// <summary>
    /// visual must be assigned before getSideFromName and startPos read it, and init runs last
    /// because it reads index, boss, visual and actorToAdddCollisionOn.
    /// </summary>
    public LogicBoss2ForeGroundPart(BossFinal2 pBoss, MovieClip mc, int i, Actor pActorToAdddCollisionOn) {
        index = i;
        boss = pBoss;
        visual = mc;
        modelSide = getSideFromName();
        actorToAdddCollisionOn = pActorToAdddCollisionOn;
        hp = hpMax;
        startPos = new Point(visual.x, visual.y);
        init();
    }

    public void setHpMax(int pHp) {
        hpMax = pHp;
        hp = hpMax;
    }

    public override void start() {
        base.start();
    }

    public void startIntro() {
        // Staggers the intro by index: part 0 starts at once, part 3 after a wait of 150.
        CallbackTimerEffect.addWaitCallFctToActor(boss, startIntroBasedOnIndex, 50 * index);
    }

    private void startIntroBasedOnIndex() {
        gotoFrame.frame = 135;
    }

    public void init() {
        // Phase offset of 40 per index, wrapped into 0..360: index 10 gives 400, which the loop
        // reduces to 40.
        float rot = index * 40;

        while (rot > 360) {
            rot -= 360;
        }

        rotateUI = EffectRotateUI.addToActorAdvanced(boss, visual, 25, 25, 1, 1);
        rotateUI.rotX = rot;
        rotateUI.rotY = rot;

        while (rotateUI.rotX > 360) {
            rotateUI.rotX -= 360;
        }

        breathe = new EffectBreathingInScale(visual);
        // The breathing phase runs 90 ahead of the rotation and wraps the same way: rot 320 gives
        // 410, then 50.
        breathe.rot = rot + 90;
        breathe.scaleStart = visual.scaleX;
        while (breathe.rot > 360) {
            breathe.rot -= 360;
        }



        gotoFrame = new LogicGotoFrame(1, visual);


        // Only parts with a collision actor get hit detection and the ease-out goto. For other
        // parts both fields stay null, which the checks below and in destroy rely on.
        if (actorToAdddCollisionOn != null) {
            logicCollisionWithFullPower = new LogicCollisionWithFullPowerPart(this,actorToAdddCollisionOn);
            logicGoto = EffectGotoEaseOutUI.addToActor(boss, visual.x, visual.y, visual);
        }

        boss.addComponent(rotateUI);
        boss.addComponent(breathe);
        boss.addComponent(gotoFrame);

        if (logicCollisionWithFullPower != null) {
            boss.addComponent(logicCollisionWithFullPower);
        }

        if (logicGoto != null) {
            boss.addComponent(logicGoto);
        }

    }

    /// <summary>
    /// Removes the rotate, breathe, goto-frame and, if present, collision components from the boss.
    /// </summary>
    public override void destroy() {
        base.destroy();
        rotateUI.destroyAndRemoveFromActor();
        breathe.destroyAndRemoveFromActor();
        gotoFrame.destroyAndRemoveFromActor();
        if (logicCollisionWithFullPower != null) {
            logicCollisionWithFullPower.destroyAndRemoveFromActor();
        }
    }

    public void setRotationSpeed(float value) {
        rotateUI.speedRotX = value;
        rotateUI.speedRotY = value;
    }

    public void setInvisible() {
        // Jumps to the last frame and stops there, so the goto-frame logic has already reached its
        // target.
        gotoFrame.frame = visual.totalFrames;
        visual.visible = false;
        visual.gotoAndStop(gotoFrame.frame);
    }

    /// <summary>
    /// Substring match on the clip name, tested in the order UP, DOWN, LEFT, RIGHT. The first hit
    /// wins, and NULL is returned when none match.
    /// </summary>
    ModelSide getSideFromName() {

        if (visual.name.IndexOf(ModelSideEnum.UP.id) != -1) {
            return ModelSideEnum.UP;
        }

        if (visual.name.IndexOf(ModelSideEnum.DOWN.id) != -1) {
            return ModelSideEnum.DOWN;
        }

        if (visual.name.IndexOf(ModelSideEnum.LEFT.id) != -1) {
            return ModelSideEnum.LEFT;
        }

        if (visual.name.IndexOf(ModelSideEnum.RIGHT.id) != -1) {
            return ModelSideEnum.RIGHT;
        }

        return ModelSideEnum.NULL;
    }

    /// <summary>
    /// A dead part ignores further damage, so animDead runs only once. hp can go below zero, for
    /// example to -8994 after killQuick.
    /// </summary>
    public void loseHP(int dmg) {
        if (isDead()) {
            return;
        }
        hp -= dmg;
        if (isDead()) {
            animDead();
        }
    }

    /// <summary>
    /// Turns off the collision part so later hits are dropped, spawns the death effect on the clip
    /// and hides the clip.
    /// </summary>
    void animDead() {
        logicCollisionWithFullPower.enabled = false;
        FxBossFinal2ArmDie p = new FxBossFinal2ArmDie(visual);
        setInvisible();

        if (boss.logicBackground.fxForegroundTillItsOver != null) {
            boss.logicBackground.fxForegroundTillItsOver.replacePart();
        }

        if (boss.logicBackground.fxForegroundTillItsOverRound != null) {
            p.px += boss.px;
            p.py += boss.py;
        }

    }

    /// <summary>
    /// Parts without a collision actor have no hp bar to update.
    /// </summary>
    public void refreshHpVisual() {

        if (actorToAdddCollisionOn == null) {
            return;
        }

        MovieClip mc = getHPVisual();
        if (mc == null) {
            return;
        }

        DisplayObject db = mc.getChildByName("hpBarMc");


        float curScaleXTo = db.scaleX;
        float scaleGotoTo = getHPPrct();
        float diff = (scaleGotoTo - curScaleXTo);

        // Moves 10% of the remaining gap per update: with the bar at 1.0 and hp at 3/6, it goes to
        // 0.95, then 0.905, and so on.
        db.scaleX = db.scaleX + (float)diff * 0.1f;
        db.scaleY = db.scaleX;
        // The bar is hidden while the clip is still in its intro frames.
        mc.alpha = isInIntroAnim() ? 0 : 1;
    }

    public override void update() {
        base.update();
        refreshHpVisual();
    }

    MovieClip getHPVisual() {

        return visual.getChildByName("hpMc") as MovieClip;
    }

    bool isInIntroAnim() {
        if (visual.currentFrame < 130) {
            return true;
        }
        return false;
    }

    public bool isDead() {
        if (hp > 0) {
            return false;
        }

        return true;
    }

    public float getHPPrct() {
        // Ratio of current to max hp; it can be negative after overkill.
        return (float)hp / (float)hpMax;
    }

    public void killQuick() {
        loseHP(9000);
    }


    /// <summary>
    /// Speeds up spin and breathing to 10, and a timer on this component's actor restores them
    /// after 500.
    /// </summary>
    internal void animHit() {
        breathe.rotSpeed = 10f;
        rotateUI.speedRotX = 10f;
        rotateUI.speedRotY = 10f;

        CallbackTimerEffect.addWaitCallFctToActor(this.actor, backToNormal,500);
    }

    /// <summary>
    /// Restores speed 1, replacing any value that setRotationSpeed had set.
    /// </summary>
    void backToNormal() {
        breathe.rotSpeed = 1f;
        rotateUI.speedRotX = 1f;
        rotateUI.speedRotY = 1f;
    }
}
