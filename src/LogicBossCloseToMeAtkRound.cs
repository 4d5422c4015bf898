/*
 * Round attack that plays its intro animation and, while it is current, treats frames 469–1305 and
 * 1389–2245 as two turning windows. On every fourth frame inside either window, update adds a
 * small camera shake and takes one indexed random draw that may throw off a slow spike. Big shakes
 * fire at frames 1305 and 2245, the last frame of each window.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtkRound : ActorComponent {
    private BossCloseToMe boss;
    /// <summary>
    /// Draw index into the boss's metaSpawn randomness.
    /// </summary>
    private int numParticle;
    public LogicBossCloseToMeAtkRound(BossCloseToMe pBoss) {
        boss = pBoss;
    }

    public void playAnimAtk() {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_ROUND_INTRO_ANIM);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 1305);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 2245);
    }

    void bigShake() {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 20, 50);
    }

    void camBeatDown() {
        CameraFlash.mainCamera.kickback(90, 30);
    }

    public override void update() {
        base.update();
        checkToShakeCam();
        checkToCreateParticle();
    }

    void checkToCreateParticle() {
        // Shares the shake gate, so a draw happens only on frames that also shake, and a ran below
        // 0.1 spawns a spike.
        if (!hasToShakeCam()) return;

        float ran = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle);

        if (ran < 0.1f) {
            createLostParticle();
        }

        // When a spike was made, createLostParticle has already added 2, so the index moves by 3
        // on that frame and by 1 otherwise.
        numParticle++;
    }

    void checkToShakeCam() {
        if (!hasToShakeCam()) return;
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 10);
    }

    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_ROUND_INTRO_ANIM)) {
            return false;
        }
        return true;
    }

    void createLostParticle() {
        // Reads the same index as checkToCreateParticle, so ran is the value that was below 0.1.
        // The spike starts 76 units from the boss at angle d+30 and moves at 1 + ran2, so ran2 0.5
        // gives 1.5.
        float ran = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle);
        float ran2 = MyMath.randomFromMetaSpawn(boss.metaSpawn, numParticle + 1);


        float d = ran * 360 * 57.29578f;
        float speed = 1 + 1 * ran2;
        float vx = MyMath.myCos(d) * speed;
        float vy = MyMath.mySin(d) * speed;

        float px = boss.px + MyMath.myCos(d + 30) * 76;
        float py = boss.py + MyMath.mySin(d + 30) * 76;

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

    bool hasToShakeCam() {
        // Frame parity is checked first, and both window tests also require the intro animation to
        // be current.
        int frame = boss.renderComponent.animView.getCurrentFrame();
        if (frame % 4 != 0) return false;
        if (isTurning1()) return true;
        if (isTurning2()) return true;
       
        return false;
    }

    bool isTurning1() {
        if (!isValidAnim()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        return Utils.isBetweenOrEqual(frame, 469, 1305);
    }

    bool isTurning2() {
        if (!isValidAnim()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        return Utils.isBetweenOrEqual(frame, 1389, 2245);
    }
}
