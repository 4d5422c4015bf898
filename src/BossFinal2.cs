/*
 * Runs a final-boss actor whose behaviour lives in attached components: background, camera,
 * attack, head visual and the "it's over" text. The constructor registers the actor with the enemy
 * manager and removes a duplicate boss before it builds those components. The create factory plays
 * the background and head intro; createTillItsOver adds a collision component, a boss bar and loop
 * music instead. While a bar exists, each update writes the HP percent to it and then recomputes
 * the phase. Scripted messages, split on underscores, drive the components, and the last outro
 * message can end the level in story mode.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinal2 : Spawn {
    
    public LogicFinalBoss2Background logicBackground;
    private LogicFinalBoss2Camera logicCamera;
    private LogicFinalBoss2Atk logicFinalBossAtk;
    private LogicFinalBoss2HeadVisual logicHeadVisual;
    private LogicFinalBoss2ItsOverTxt logicItsOver;
    public LogicCollisionWithFullPower logicCollision;
    private LogicFinalBoss2LoopMusic loopMusic;
    public int phase = 1;

    //==============

    private UI_BossBar uiBossBar;
    
    //==============

    public BossFinal2() {
        // Registration comes before destroyOtherBoss below, so this new instance is already
        // counted when that method checks for two or more bosses.
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.vx = 0;
        physicComponent.vy = 0;
        destroyOtherBoss();
        // The animation factory cache is cleared before any of the components below create their
        // animations.
        AnimationManager.factoryCache.ClearCache();
        // Component order is fixed here, and the typed fields are what receiveMessage, getHpPrct
        // and updatePhase dereference later.
        logicBackground = addComponent(new LogicFinalBoss2Background(this)) as LogicFinalBoss2Background;
        logicCamera = addComponent(new LogicFinalBoss2Camera(this)) as LogicFinalBoss2Camera;
        logicFinalBossAtk = addComponent(new LogicFinalBoss2Atk(this)) as LogicFinalBoss2Atk;
        logicHeadVisual = addComponent(new LogicFinalBoss2HeadVisual(this)) as LogicFinalBoss2HeadVisual;
        logicItsOver = addComponent(new LogicFinalBoss2ItsOverTxt(this)) as LogicFinalBoss2ItsOverTxt;
        // The actor's own renderer starts on the EMPTY model in enemy2Visual, and the
        // showBackgroundIntro message later sends its view to the top.
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemy2Visual, ModelFlashAnimationEnum.EMPTY);
    }

    //=================

    private void introForBoss2() {
        // On this path uiBossBar and logicCollision stay null, so checkToUpdateHP does nothing and
        // animKickBackHead returns early.
        logicBackground.showBackGround();
        logicHeadVisual.startIntro();
    }

    //==================

    private void introForTillItsOver() {
        logicHeadVisual.startIntroTillItsOver();
        // logicCollision is created only on this path, and getHpPrct reads it once phase reaches
        // 3.
        logicCollision = addComponent(new LogicCollisionWithFullPower(this)) as LogicCollisionWithFullPower;
        uiBossBar = new UI_BossBar();
        // The bar object exists at once, so prct updates start on the next update, but open is
        // called only after the 11000 wait that TimerBasedOnMusic measures.
        TimerBasedOnMusic.addWaitCallFctToActor(this, uiBossBar.open, 11000);
        loopMusic = (LogicFinalBoss2LoopMusic)addComponent(new LogicFinalBoss2LoopMusic(this));
    }

    //======================

    public static void destroyOtherBoss() {
        // Gathers every BossFinal2 registered in the enemy manager into a fresh vector, including
        // the caller when it is called from the constructor.
        VectorFlash<Actor> cage = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossFinal2), new VectorFlash<Actor>());
        // With zero or one instance there is nothing to remove.
        if (cage.Length <= 1) {
            return;
        }
        // Only the element at index 0 is destroyed, so each call removes at most one boss, even
        // when three or more exist.
        BossFinal2 other = (BossFinal2)cage[0];
        other.destroy();
    }

    //====================

    public override void destroy() {
        // The bar exists only on the createTillItsOver path, so it is destroyed only when it was
        // created.
        base.destroy();

        if (uiBossBar != null) {
            uiBossBar.destroy();
        }
    }

    //====================

    public override void setRandomPos() {

    }

    //==============

    public override void update() {
        base.update();
        checkToUpdateHP();
    }

    //===================

    private void checkToUpdateHP() {
        // Without a bar, the phase is never recomputed here and changes only through messages.
        if (uiBossBar == null) {
            return;
        }
        // prct is read with the phase from the previous call, so a phase change reaches the bar
        // one update later.
        uiBossBar.prct = getHpPrct();
        updatePhase();
    }

    //================

    public float getHpPrct() {
        // Phases 1 and 2 use the background's percent; from phase 3 on, the collision percent is
        // scaled by 0.33, so a collision value of 0.5 shows 0.165.
        if (phase < 3) {
            return logicBackground.getHpPrct();  
        }
        return 0.33f * logicCollision.getHpPrct();
    }

    //================

    private void updatePhase() {
        // Phases 3 and 4 are set only by messages, and this method never lowers them.
        if (phase >= 3) {
            return;
        }

        // The phase is rebuilt on every call: it is 1 until the background reports phase 1
        // finished, then 2, and it returns to 1 if that report turns false.
        phase = 1;
        if (logicBackground.hasFinishedPhase1()) {
            phase = 2;
        }
    }

    //================

    public override void receiveMessage(string str) {
        // The first token picks the action and any later token is its argument, so
        // "setBackgroundSpeed_2.5" gives "setBackgroundSpeed" and "2.5"; names that match no case
        // do nothing.
        string[] cage = str.Split('_');
        switch (cage[0]) {
            // "intro" is accepted but has no effect.
            case "intro":
                
                break;
            case "goDown":
                logicCamera.goDown();
                break;
            case "goUp":
                logicCamera.goUp();
                break;
            case "goCenter":
                logicCamera.goCenter();
                break;
            case "goCenterDown":
                logicCamera.goCenterDown();
                break;
            case "spinWiggle":
                logicFinalBossAtk.playWiggle();
                break;
            case "stopWiggle":
                logicFinalBossAtk.stopWiggle();
                break;
            case "fadeBackgroundToBlack":
                logicBackground.fadeBackToBlack();
                break;
            case "fadePinkBackToBlack":
                logicBackground.fadePinkBackToBlack();
                break;
            case "setAllBlack":
                logicBackground.setBlack();
                break;
            case "showBackground":
                logicBackground.showBackGround();
                break;
            case "showBackgroundPinkIntro":
                logicBackground.createBackground();
                break;
            // Shows the background, plays the foreground intro, puts the head at its start
            // position and brings the boss renderer to the top.
            case "showBackgroundIntro":
                logicBackground.showBackGround();
                logicBackground.fxForeground.animIntro();
                logicHeadVisual.placeBossAtStartPositionEldemex();
                renderComponent.animView.sendToTop();
                break;
            case "attackAllSide":
                logicFinalBossAtk.shootAmmoFromAllSide(true);
                break;
            case "attackAllSideStop":
                logicFinalBossAtk.shootAmmoFromAllSide(false);
                break;
            case "attackWeaponSpread":
                logicFinalBossAtk.shootWeaponSpread();
                break;
            case "attackWeaponSpreadCenter":
                logicFinalBossAtk.shootWeaponSpreadCenter();
                break;
            case "stopCrying":
                logicHeadVisual.stopCrying();
                break;
            case "startSlug":
                logicBackground.startSlug();
                break;
            case "showPinkBack":
                logicBackground.showPinkBack();
                break;
            case "animTransform":
                logicHeadVisual.animTransform();
                break;
            case "animTransformEldemex":
                logicHeadVisual.animTransformEldemex();
                break;
            case "animMouthAtkFirst":
                logicHeadVisual.animMouthAtkFirst();
                break;
            case "animMouthAtk":
                logicHeadVisual.animMouthAtk();
                break;
            case "animEldemexToOrganic":
                logicHeadVisual.animEldemexToOrganic();
                break;
            case "animToOutro":
                logicHeadVisual.animToOutro();
                // The boss stops following the fore and background before it is placed at its
                // start position again.
                logicBackground.stopBossFromFollowingForeBackground();
                logicHeadVisual.placeBossAtStartPositionEldemex();
                break;
            case "animMouthOutro":
                logicHeadVisual.animMouthOutro();
                break;
            case "animMouthOutroLast":
                logicHeadVisual.animMouthOutroLast();
                logicHeadVisual.placeBossAtStartPositionEldemex();
                // The last outro step is the only place that reaches checkEnding.
                checkEnding();
                break;
            case "animPrepareMouthAtk":
                logicHeadVisual.animPrepareMouthAtk();
                break;
            case "animMunch":
                logicHeadVisual.animMunch();
                break;
            case "animMunchNoMove":
                logicHeadVisual.animMunchNoMove();
                break;
            case "popEggTest":
                logicBackground.popEggTest();
                break;
            case "popEgg":
                // popEgg requires an argument after the underscore; without one, cage[1] throws
                // IndexOutOfRangeException, and text after a second underscore is not passed on.
                String dataStr = cage[1];
                logicBackground.popEggFromStr(dataStr);
            break;
            case "setBackgroundSpeed":
                // The speed argument is parsed with FlashUtils.myParseFloat before it is handed to
                // the background.
                float speed = FlashUtils.myParseFloat(cage[1]);
                logicBackground.setSpeed(speed);
            break;
            case "youHaveBeen":
                youHaveBeenDestroyed();
            break;
            case "pulse":
                logicFinalBossAtk.pulse();
                logicBackground.pulse();
            break;
            case "animItsOverTxt":
                logicItsOver.animItsOverTxt();
                break;
            case "animItsNotOverTxt":
                logicItsOver.animItsNotOverTxt();
                break;
            case "createForegroundTillItsOverRound":
                logicBackground.createForegroundTillItsOverRound();
                break;
            case "startRebound":
                logicHeadVisual.startRebound();
                break;
            case "killRest":
                logicBackground.killRest();
                break;
            case "gotoEnd":
                // Phase 4 is set only here; updatePhase leaves it unchanged, and getHpPrct treats
                // it like phase 3.
                phase = 4;
                logicHeadVisual.gotoEnd();
                break;
            case "goFaster":
                logicHeadVisual.goFaster();
                break;
            case "lastPhaseAtk":
                phase = 3;
                logicHeadVisual.lastAtk();
                break;
            case "lastPhaseIntro":
                phase = 3;
                logicHeadVisual.lastPhaseIntro();
                break;
        }
    }

    //===================

    internal void animKickBackHead() {
        // A hit reacts only while a boss bar exists, which is the createTillItsOver path.
        if (uiBossBar == null) {
            return;
        }
        uiBossBar.takeDmg();
        // The boss animation shakes by 50 on both axes and the camera's transform actor by 50 on x
        // only.
        EffectShakeUI.addToActor(this, renderComponent.animView.anim, 50, 50);
        logicHeadVisual.animHit();
        logicBackground.animHit();
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 0);
    }

    //=================

    private void checkEnding() {
        // Outside story mode, the last outro message ends nothing here.
        if (isStoryMode()) {
            // Checkpoints are ignored first and players removed next; onEndFade runs only when the
            // fade that is started last completes.
            disableCheckPoint();
            destroyAllPlayers();
            EffectFlashColorFadeIn.create(0, 300, new Callback(onEndFade));
        }
    }

    //=====================

    private void createLastCheckPoint() {
        // Asks the end-level logic of the first ActorNormalLevelLogic to bring back the last
        // checkpoint, passing this boss.
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        actorNormalLevelLogic.logicEndLevel.bringLastCheckPoint(this);
    }

    //==============================

    private void disableCheckPoint() {
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        // When the scene has no ActorNormalLevelLogic, the cast yields null and nothing is
        // ignored.
        if (actorNormalLevelLogic == null) {
            return;
        }
        // Adding CHECKPOINT to the ignore list keeps the enemy creator from spawning checkpoints.
        actorNormalLevelLogic.logicEnemyCreator.addToIgnoreList(ModelSpawnEnum.CHECKPOINT);
    }

    //======================

    private void onEndFade() {
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorNormalLevelLogic == null) {
            return;
        }
        // The level is completed for PLAYER_1, and the fake game over is scheduled 180 later on
        // MainGame.dummyActor rather than on this boss.
        actorNormalLevelLogic.logicEndLevel.quickComplete(ModelPlayerEnum.PLAYER_1);
        CallbackWaitEffect.addWaitCallFctToActor(MainGame.dummyActor, showFakeGameOver, 180 );
    }

    //==============

    private void showFakeGameOver() {
        // Constructing the UI is all that happens with it; the local is not used again, and a
        // color flash follows.
        UI_GameOver_FakeTillItsOver uiGameOver = new UI_GameOver_FakeTillItsOver();
        EffectFlashColor.create(0, 300);
    }

    //==========================

    private bool isStoryMode() {
        return MetaGameProgress.instance.modelTypeOfGame.isStoryMode();
    }

    //========================

    private void destroyAllPlayers() {
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorNormalLevelLogic == null) {
            return;
        }
        actorNormalLevelLogic.logicPlayers.destroyAllPlayers();
    }

    //================

    private void youHaveBeenDestroyed() {
        // The effect is created at the camera centre and then moved 220 lower on the y axis.
        GameEffectPlayOnce fxYouHaveBeen = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_YOU_HAVE_BEEN_ANIM, CameraFlash.mainCamera.px, CameraFlash.mainCamera.py);
        fxYouHaveBeen.py = CameraFlash.mainCamera.py + 220;
    }

    //=============================

    public static BossFinal2 create() {
        // Both factories share the constructor and differ only in the intro method they run
        // afterwards.
        BossFinal2 boss = new BossFinal2();
        boss.introForBoss2();
        return boss;
    }

    //===================

    public static BossFinal2 createTillItsOver() {
        BossFinal2 boss = new BossFinal2();
        boss.introForTillItsOver();
        return boss;
    }

    //=================

    public float getHpMul() {
        // Without level logic the multiplier is 1.
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorNormalLevelLogic == null) {
            return 1;
        }
        // Each living player past the first adds 0.5: one player gives 1.0, two give 1.5, three
        // give 2.0, and zero gives 0.5.
        return 1 + (actorNormalLevelLogic.logicPlayers.getNumNotDestroyed()-1)*0.5f;
    }
}
