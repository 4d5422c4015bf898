/*
 * Drives attack selection. animSelecting plays the head animation and enables this component,
 * animHasSelected draws the next attack and plays its selected animation with a kick, and
 * animPlaySelected starts that attack and disables the component again. While the head animation
 * is current, each completion of the timer shakes the head, kicks the boss and shakes the camera.
 * Attacks come from a bag that is refilled and shuffled once it is empty, so Atk1, Atk2 and Atk4
 * each come up once per three picks.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtkSelect : ActorComponent {
    private BossCloseToMe boss;
    private SimpleTimer logicTimer;
    private int numAtk;

    private LogicBossCloseToMeAtk logicNextAtk;

    private VectorFlash<LogicBossCloseToMeAtk> allAtks = new VectorFlash<LogicBossCloseToMeAtk>();

    public LogicBossCloseToMeAtkSelect(BossCloseToMe pBoss)  {
        boss = pBoss;
        logicTimer = new SimpleTimer();
        logicTimer.wait = 15;
        logicTimer.waitMax = 15;
    }

    public override void start() {
        base.start();
        // Added to the boss so it updates as a boss component, while checkToTear only polls and
        // resets it.
        boss.addComponent(logicTimer);
    }

    public void animSelecting() {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_HEAD_ANIM);
        boss.renderComponent.animView.gotoAndPlay(1);
        enabled = true;
    }

    public void animHasSelected() {
        logicNextAtk = getRandomAtk();
        logicNextAtk.playAnimSelected();
        EffectKickBack.addToActor(boss, 0, -25);
    }

    public void animPlaySelected() {
        // Needs animHasSelected to have run first so that logicNextAtk is set.
        logicNextAtk.playAnimAtk();   
        boss.renderComponent.animView.rotation = 0;
        enabled = false;
    }

    private LogicBossCloseToMeAtk getRandomAtk() {
        // Pops from the end of the shuffled bag and refills only when the bag is empty, so no
        // attack repeats within one bag.
        if (allAtks.Length <= 0) {
            resetAtkArrays();
        }
        return allAtks.pop();
    }

    public override void update() {
        base.update();
        checkToTear();
    }

    void checkToTear() {
        if (!logicTimer.isCompleted()) return;
        logicTimer.reset();
        if (!isValidAnim()) {
            return;
        }       

        EffectShakeRotateUI.addToActor(boss, boss.renderComponent.animView.anim, 30);
        // Adds a kickback only when none is already on the boss, so kicks do not stack.
        if (boss.getComponent(typeof(EffectKickBack)) == null) {
            EffectKickBack.addToActor(boss, 0, -10);
        }
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10, 10);

    }

    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_HEAD_ANIM)) {
            return false;
        }
        return true;
    }


    void resetAtkArrays() {
        // Clears any leftovers, then refills the bag with three attacks; Atk3 is not among them.
        while (allAtks.Length > 0) {
            allAtks.pop();
        }
        allAtks.push(boss.logicAtk1);
        allAtks.push(boss.logicAtk2);
        allAtks.push(boss.logicAtk4);
        randomizeArray();
    }

    void randomizeArray() {
        // Each swap reads a fresh random index, so numAtk grows with every shuffle.
        MyMath.shuffle(allAtks, s => Utils.pickIntBetween(MyMath.randomFromMetaSpawn(boss.metaSpawn, numAtk++), 0, s));
    }
}
