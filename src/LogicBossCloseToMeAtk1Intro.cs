/*
 * Intro version of the crane attack: animCrane plays the intro animation from frame 1 with a big
 * shake at frame 364, and update adds a medium shake while that animation runs.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtk1Intro : ActorComponent {
    public BossCloseToMe boss;

    public LogicBossCloseToMeAtk1Intro(BossCloseToMe pBoss)  {
        boss = pBoss;
    }

    public void animCrane () {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_INTRO_ANIM);
        boss.renderComponent.animView.gotoAndPlay(1);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 364);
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
        checkToShakeCam();      
    }

    void checkToShakeCam() {
        if (!hasToShakeCam()) return;
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10, 10);
    }

    
    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_INTRO_ANIM)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True on even frames from 185 to 328 inclusive: frame 186 shakes, while frames 187 and 330 do
    /// not.
    /// </summary>
    bool hasToShakeCam() {
        if (!isValidAnim()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        if (frame < 185) return false;
        if (frame > 328) return false;       
        if (frame % 2 != 0) return false;

        return true;
    }
}
