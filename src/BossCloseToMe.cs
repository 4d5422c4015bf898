/*
 * Sets up a boss enemy as a hub of attack components and routes animation messages to them. The
 * constructor builds each logic component, removes a duplicate boss, and places the boss at the
 * camera with both visual-based and circle collisions switched off. Messages arriving in
 * receiveMessage drive the fight: selection messages go to logicAtkSelect, and each attack message
 * plays that attack and disables the selector. start subscribes to new checkpoints so that
 * reaching one fades the boss out, and destroy removes that subscription.
 */
using UnityEngine;

[System.Serializable]
public class BossCloseToMe : Enemy {
    private LogicDoCollisionWithRenderChild doCollisionBasedOnVisual;
    public LogicBossCloseToMeStep1 logicStep1;
    public LogicBossCloseToMeAtk1Intro logicAtk1Intro;
    public LogicBossCloseToMeAtk1 logicAtk1;
    public LogicBossCloseToMeAtk2 logicAtk2;
    public LogicBossCloseToMeAtk3 logicAtk3;
    public LogicBossCloseToMeAtk4 logicAtk4;
    public LogicBossCloseToMeAtkRound logicAtkRound;
    public LogicBossCloseToMeAtkSelect logicAtkSelect;
    public LogicBossCloseToScale logicScale;
    public LogicBossCloseToMeSmoke logicTired;
    /// <summary>
    /// Kept in a field so that destroy removes the same Callback instance that start registered.
    /// </summary>
    private Callback callbackOnCheckpoint;
    private bool test;

    public BossCloseToMe()  { 
        // Reparents the animation view into the camera's foreground effects container.
        renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.foreFxVisual);
        // Each logic component receives this boss and is stored in a field so that messages and
        // the selector can reach it.
        logicStep1 = addComponent(new LogicBossCloseToMeStep1(this)) as LogicBossCloseToMeStep1;
        logicAtk1 = addComponent(new LogicBossCloseToMeAtk1(this)) as LogicBossCloseToMeAtk1;
        logicAtk1Intro = addComponent(new LogicBossCloseToMeAtk1Intro(this)) as LogicBossCloseToMeAtk1Intro;
        logicAtk2 = addComponent(new LogicBossCloseToMeAtk2(this)) as LogicBossCloseToMeAtk2;
        logicAtk3 = addComponent(new LogicBossCloseToMeAtk3(this)) as LogicBossCloseToMeAtk3;
        logicAtk4 = addComponent(new LogicBossCloseToMeAtk4(this)) as LogicBossCloseToMeAtk4;
        logicAtkRound = addComponent(new LogicBossCloseToMeAtkRound(this)) as LogicBossCloseToMeAtkRound;
        logicAtkSelect = addComponent(new LogicBossCloseToMeAtkSelect(this)) as LogicBossCloseToMeAtkSelect;
        logicScale = addComponent(new LogicBossCloseToScale(this)) as LogicBossCloseToScale;
        logicTired = addComponent(new LogicBossCloseToMeSmoke(this)) as LogicBossCloseToMeSmoke;

        destroyOtherBoss1();        
        doCollisionBasedOnVisual = LogicDoCollisionWithRenderChild.addToActor(this);       
        // Both collision paths start disabled.
        doCollisionBasedOnVisual.enabled = false;
        circleColComponent.enabled = false;

        // Places the boss at the camera's current position before the first refresh.
        setRandomPos();
        refresh();
    }

    public override void start() {
        base.start(); 

        callbackOnCheckpoint = new Callback(onCheckpoint);
        // The checkpoint logic is looked up in the current scene's logic manager each time, and
        // destroy must remove the same callback from it.
        getLogicCheckpoint().callbackOnNewCheckpoint.addCallback(callbackOnCheckpoint);
    }

    public LogicCheckPointCheck getLogicCheckpoint() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
    }

    void onCheckpoint() {
        // The fade component destroys the boss once it finishes, and its wait is set to 30.
        LogicFadeInAlphaToDestroy.addToActor(this).wait = 30;
    }

    public override void destroy() {
        // This guard stops a second destroy call from running base.destroy and the callback
        // removal again.
        if (destroyed) return;
        base.destroy();
        getLogicCheckpoint().callbackOnNewCheckpoint.removeCallback(callbackOnCheckpoint);
    }

    public override void setRandomPos() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    /// <summary>
    /// Destroys only one instance per call, the one the enemy manager lists first, and only when
    /// more than one BossCloseToMe is listed. For example, with two listed, the one at index 0
    /// goes.
    /// </summary>
    public static void destroyOtherBoss1() {
        VectorFlash<Actor> vector = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossCloseToMe), new VectorFlash<Actor>());
        if (vector.Length > 1) {
            BossCloseToMe actor = vector[0] as BossCloseToMe;
            actor.destroy();
        }       
    }

    public override void receiveMessage(string str) {
        // A message is a name, optionally followed by '_' and an argument, and only the part
        // before the first '_' chooses the case.
        string[] spl = str.Split('_');
        switch (spl[0]) {
            case "shootOrb":
                logicStep1.shootOrb();
                break;
            case "orbShoot":
                logicStep1.shootOrb();
                break;
            case "shootTears":
                logicStep1.shootTears();
                break;
            case "animPhase":
                // Expects a numeric second part, so that animPhase_3 sets logicStep1.animPhase to
                // 3.
                int phase = FlashUtils.myParseInt(spl[1]);
                logicStep1.animPhase = phase;
                break;
            case "animCraneIntro":
                logicAtk1Intro.animCrane();
                // The attack-playing cases switch the selector off so its periodic head shake
                // stops during the attack, and animSelecting switches it back on.
                logicAtkSelect.enabled = false;             
                break;
            case "animCrane":
                logicAtk1.playAnimAtk();
                logicAtkSelect.enabled = false;
                break;
            case "animSaw":
                logicAtk2.playAnimAtk();
                logicAtkSelect.enabled = false;
                break;
            case "animGear":
                logicAtk4.playAnimAtk();
                logicAtkSelect.enabled = false;
                break;
            case "animSelect":
                logicAtkSelect.animSelecting();
                break;
            case "animHasSelected":
                logicAtkSelect.animHasSelected();
                break;
            case "animPlaySelected":
                logicAtkSelect.animPlaySelected();
                break;
            case "animTired":
                logicTired.playAnim();
                break;
            case "animAtkRound":
                logicAtkRound.playAnimAtk();
                break;
            default :
                // Unknown names are only logged, with the full message string.
                Debug.Log("Boss1 WARNING, unkwown msg : "+str);
                break;
        }
    }

    public void SetAnimAndCol(ModelFlashAnimation modelFlashAnim) {
        // Sets the visual animation first, then rebuilds collisions from the new anim, so
        // collisions match what is drawn.
        renderComponent.animView.setAnim(modelFlashAnim);
               
        CheckNewCollisions(renderComponent.animView.anim);
    }

    public static BossCloseToMe create() {
        return new BossCloseToMe();
    }
}
