/*
 * Saw attack in which four named saws spin at a speed driven by a tween, two bars stretch and turn
 * to join opposite saws, and spikes fly off each saw during the spin window. playAnimAtk restarts
 * the animation and the tween, and update does its work only while the saw animation is current.
 * The spin window is frames 85 to 229 inclusive: before it the tween is held at 0, and after it
 * the tween eases back to 0. Spike randomness comes from indexed draws on the boss's metaSpawn.
 */
using System;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtk2 : LogicBossCloseToMeAtk {    
    /// <summary>
    /// Added to the boss in start so it updates as a boss component. Its value scales the saw
    /// rotation and the spikes' speed and size.
    /// </summary>
    public TweenNumberComponent timerRotPrct;
  
    /// <summary>
    /// Next draw index for randomFromMetaSpawn, which grows by 2 for each spike created.
    /// </summary>
    private int numParticle;

    public LogicBossCloseToMeAtk2(BossCloseToMe pBoss) : base (pBoss) {
        modelAnimSelected = ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_2_SELECTED_ANIM;
        timerRotPrct = new TweenNumberComponent();
        timerRotPrct.ease = 0.05f;
        timerRotPrct.value = 0;
        timerRotPrct.gotoValue = 1;
    }

    public override void playAnimAtk() {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_2_ANIM);
        boss.renderComponent.animView.gotoAndPlay(1);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 80);
        timerRotPrct.value = 0;
        timerRotPrct.gotoValue = 1;
    }

    public override void start() {
        base.start();
        boss.addComponent(timerRotPrct);
    }

    void bigShake() {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 20, 50);
    }

    void camBeatLeft() {
        CameraFlash.mainCamera.kickback(180, 30);
    }
    void camBeatRight() {
        CameraFlash.mainCamera.kickback(0, 30);
    }


    public override void update() {
        base.update();
        if (!isValidAnim()) return;
        checkForParticles();
        checkSawSpin();
        checkBars();

       

        checkToShakeCam();
    }

    void checkSawSpin() {
        // Before frame 85 the value is forced back to 0 on every update, so spin-up only begins
        // once the window opens.
        if (isBeforeSpin()) {
            timerRotPrct.value = 0;
            timerRotPrct.gotoValue = 1;
        }
        // After frame 229 the target becomes 0, so the spin eases down.
        if (isAfterSpin()) {
            timerRotPrct.gotoValue = 0;
        }
        rotateSaw(saw1);
        rotateSaw(saw2);
        rotateSaw(saw3);
        rotateSaw(saw4);
    }

    void rotateSaw(MovieClip saw) {
        // Turns the saw's first child by value*10 degrees per update in the negative direction: a
        // value of 0.5 gives -5.
        saw.getChildAt(0).rotation -= timerRotPrct.value * 10;
    }

    void checkBars() {
        checkBar(bar1, saw1, saw3);
        checkBar(bar2, saw2, saw4);
    }

    /// <summary>
    /// Looked up by name on the current animation at every access; update reads these only while
    /// the saw animation is current.
    /// </summary>
    public MovieClip saw1 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("saw1") as MovieClip;
        }
    }
    public MovieClip saw2 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("saw2") as MovieClip;
        }
    }
    public MovieClip saw3 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("saw3") as MovieClip;
        }
    }
    public MovieClip saw4 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("saw4") as MovieClip;
        }
    }
    public MovieClip bar1 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("bar1") as MovieClip;
        }
    }
    public MovieClip bar2 {
        get {
            return boss.renderComponent.animView.anim.getChildByName("bar2") as MovieClip;
        }
    }

    

    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_2_ANIM)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stretches the bar to the distance between the two saws divided by 18 (saws 36 apart give
    /// scaleX 2) and turns it along them. The parameter names shadow the saw1 and saw2 properties.
    /// </summary>
    void checkBar(MovieClip bar, MovieClip saw1, MovieClip saw2) {
        float vx = saw1.x - saw2.x;
        float vy = saw1.y - saw2.y;
        float dist = vx*vx+vy*vy;
        dist = MathFlash.sqrt(dist);
        bar.scaleX = dist / 18;
        bar.rotation = MyMath.GetRotation(saw1.x, saw2.x, saw1.y, saw2.y);
    }

    void checkForParticles() { 
        if (!canParticle()) return;

        createParticle(saw1, ModelSideEnum.LEFT);
        createParticle(saw2, ModelSideEnum.DOWN);
        createParticle(saw3, ModelSideEnum.RIGHT);
        createParticle(saw4, ModelSideEnum.UP);       
    }

    /// <summary>
    /// The angle is the side angle minus 30, minus a random part of up to 20 for horizontal sides
    /// or 10 for vertical ones: side angle 0, horizontal, with ran 0.5 gives -40. The speed is 15 +
    /// 15*ran2, and both speed and size are multiplied by the tween, so spikes come out slower and
    /// smaller while the spin ramps up.
    /// </summary>
    void createParticle(MovieClip saw, ModelSide side) {
        

        float angSaw = side.getAngle();
        float ran = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle);
        float ran2 = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle+1);

        float deltaAngle = angSaw - 30;
        float choiceLeftOrRight = side.isHorizontal ? 20 : 10;
        float randomDelta = ran * choiceLeftOrRight;

        float angle = deltaAngle - randomDelta;

        float speed = 15 + 15 * ran2;
        float vx = MyMath.myCos(angle) * speed;
        float vy = MyMath.mySin(angle) * speed;

        // The spawn point is offset 76 units from the saw at the side angle plus 30, measured from
        // the boss position.
        float px = boss.px + saw.x + MyMath.myCos(angSaw +  30) * 76;
        float py = boss.py + saw.y + MyMath.mySin(angSaw + 30) * 76;

        RoundSpikes roundSpike = new RoundSpikes();
        roundSpike.px = px;
        roundSpike.py = py;
        roundSpike.physicComponent.vx = vx * timerRotPrct.value;
        roundSpike.physicComponent.vy = vy * timerRotPrct.value;
        // Gravity points along the side angle plus 90.
        roundSpike.physicComponent.gravX = MyMath.myCos(angSaw + 90);
        roundSpike.physicComponent.gravY = MyMath.mySin(angSaw + 90);
        roundSpike.size = (50 - 40 * ran2) * timerRotPrct.value;
        roundSpike.hasFxOnStart = false;
        roundSpike.refresh();

        // This runs before numParticle advances, so the lost spike reuses the same two draws and
        // its ran is also below 0.05.
        if (ran < 0.05f) createLostParticle(saw, side);

        numParticle += 2;
    }

    void createLostParticle(MovieClip saw, ModelSide side) {
        // Uses the next side counter-clockwise, a direction of angSaw - ran*135, a speed of 3 +
        // 2*ran2 and a size of 25 - 5*ran2 (ran2 0.5 gives 22.5). It sets no gravity and applies
        // no tween scaling.
        ModelSide newSide = side.getNextCounterClockWise();

        float angSaw = newSide.getAngle();
        float ran = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle);
        float ran2 = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle + 1);

        float d = angSaw - ran * 90 - ran * 45;
        float speed = 3 + 2 * ran2;
        float vx = MyMath.myCos(d) * speed;
        float vy = MyMath.mySin(d) * speed;

        float px = boss.px + saw.x + MyMath.myCos(angSaw + 30) * 76;
        float py = boss.py + saw.y + MyMath.mySin(angSaw + 30) * 76;

        RoundSpikes roundSpike = new RoundSpikes();
        roundSpike.px = px;
        roundSpike.py = py;
        roundSpike.physicComponent.vx = vx;
        roundSpike.physicComponent.vy = vy;
        roundSpike.size = 25 - 5 * ran2;
        roundSpike.hasFxOnStart = false;
        roundSpike.refresh();
        numParticle += 2;
    }

    /// <summary>
    /// True for frames 85 to 229 inclusive.
    /// </summary>
    bool canParticle() {
        if (isBeforeSpin())
            return false;
        if (isAfterSpin())
            return false;
        return true;
    }

    bool isBeforeSpin() {
        if (boss.renderComponent.animView.getCurrentFrame() < 85) 
            return true;
        return false;
    }

    bool isAfterSpin() {
        if (boss.renderComponent.animView.getCurrentFrame() > 229)
            return true;
        return false;
    }

    void checkToShakeCam() {
        if (!hasToShakeCam()) return;
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 10);
    }

    bool hasToShakeCam() {
        // Gives a small shake on every fourth frame inside the spin window.
        if (!canParticle()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        if (frame % 4 != 0) return false;
        return true;
    }    
    
}
