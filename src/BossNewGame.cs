/*
 * A boss spawn that is driven by string messages and moves through several staged phases. The
 * phases are a hovering throw phase, ground punches, a tower that grows floor by floor, a split
 * into triangles, and a fourth part handed to LogicBossNewGamePart4Beat and its pipe logic. The
 * constructor registers the boss with the enemy manager and builds the tower, camera and phase
 * components. receiveMessage then splits each message on '_' and switches on the first token; most
 * handlers clear the animation to EMPTY before setting the next one. startPos is captured once in
 * setRandomPos and anchors the punch positions, the ground patch and the tower start.
 * groundFxPatch is created by the punch messages and reused later when the tree spawns.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;
public class BossNewGame : Spawn {

    /// <summary>
    /// Ground effect created by punchGroundLoop or lastPunch; shakeOnTreeSpawn switches its
    /// animation, and explodeIn3Triangles or destroy removes it.
    /// </summary>
    GameEffect groundFxPatch;
    GameEffect warningWhenTowerStart;

    /// <summary>
    /// Anchor point set by setRandomPos, 90 above the camera centre at construction; the punch,
    /// ground patch and tower positions are all offsets from it.
    /// </summary>
    Point startPos = new Point();
    public BossNewGameTower bossTower;
    public CameraBossNewGame camBossNewGame;
    LogicBossNewGameTriangleDividedShootGroup logicTriangleShootGroup;
    LogicBossNewGamePart4Beat logicBeatPart4;
    LogicBossNewGameThrowShitAllOver logicThrowShit;

    public BossNewGame() {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.NULL);
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_HOVER_LOOP_ANIM);

        EffectFadeOut.addToActor(this, 120, 0);

        bossTower = new BossNewGameTower(this);

        camBossNewGame = addComponent(new CameraBossNewGame(this)) as CameraBossNewGame;


        // Part-four behaviour lives in this component, and all part4* messages forward to it or to
        // its logicBossNewGamePipe.
        logicBeatPart4 = addComponent(new LogicBossNewGamePart4Beat(this)) as LogicBossNewGamePart4Beat;


        // The throwing component is attached disabled and switched on by startThrowShit after a
        // wait of 120, so the boss first hovers without throwing.
        logicThrowShit = new LogicBossNewGameThrowShitAllOver(this);
        addComponent(logicThrowShit);
        logicThrowShit.enabled = false;
        CallbackWaitEffect.addWaitCallFctToActor(this, startThrowShit, 120);



        physicComponent = PhysicComponent.addToActor(this);
        // Zero vertical gravity keeps the boss where the handlers place it, since they set px and
        // py directly.
        physicComponent.gravY = 0;

        // Runs before this boss is positioned, so that older copies of the boss or its tower are
        // cleared as this one appears.
        destroyOtherBossSame();
        setRandomPos();

        refresh();
    }

    private void startThrowShit() {
        logicThrowShit.enabled = true;
    }

    public override void destroy() {
        base.destroy();
        destroyGroundPatch();
        if (warningWhenTowerStart != null) {
            warningWhenTowerStart.destroy();
        }


    }

    /// <summary>
    /// Despite the name, the position is not random: it is the camera centre shifted 90 up, and it
    /// is stored in startPos as well as applied.
    /// </summary>
    public override void setRandomPos() {
        startPos.x = CameraFlash.mainCamera.px;
        startPos.y = CameraFlash.mainCamera.py - 90;

        px = startPos.x;
        py = startPos.y;

    }


    /// <summary>
    /// Gathers every BossNewGame and then every BossNewGameTower into one list, with bosses first.
    /// It then destroys entries from the front until only the last one remains. An empty or
    /// single-entry list is left alone, and non-Spawn entries are still removed from the list
    /// without being destroyed.
    /// </summary>
    public static void destroyOtherBossSame() {
        VectorFlash<Actor> list = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossNewGame), new VectorFlash<Actor>());
        list = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossNewGameTower), list);

        while (list.Length > 1) {
            Spawn b = list.shift() as Spawn;
            if (b != null) {
                b.destroy();
            }

        }

    }

    public override void update() {
        base.update();


    }

    private void createGroundPatch() {
        // Any earlier patch is destroyed first, so there is at most one patch at a time.
        destroyGroundPatch();
        groundFxPatch = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_GROUND_PATCH_ANIM, CameraFlash.mainCamera.px, CameraFlash.mainCamera.py);
        groundFxPatch.px = startPos.x;
        // The patch is created at the camera centre and then moved 350 below startPos; with the
        // camera at y 0, startPos.y is -90 and the patch lands at y 260.
        groundFxPatch.py = startPos.y + (350);
    }

    void destroyGroundPatch() {
        // An already destroyed patch returns early and keeps its reference.
        if (groundFxPatch == null) { return; }
        if (groundFxPatch.destroyed) { return; }

        groundFxPatch.destroy();
        groundFxPatch = null;
    }

    public override void receiveMessage(string str) {
        // The first token selects the action, and only punchGroundLoop reads a second token.
        string[] eventData = str.Split('_');
        switch (eventData[0]) {

            case "treeInGroundAnim":
                renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
                renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_TREE_IN_GROUND_ANIM);
                renderComponent.animView.isLooping = false;
                logicThrowShit.enabled = false;
                break;
            case "punchGroundIn":
                renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
                renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_TO_PUNCH_ANIM);
                renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.ammoVisual);
                renderComponent.animView.isLooping = false;
                break;
            case "punchGroundLoop":
                // The number after the underscore sets the punch depth, so "punchGroundLoop_3"
                // places the boss at startPos.y + 60, 20 per step.
                int targetPos = FlashUtils.myParseInt(eventData[1]);
                createGroundPatch();
                renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
                renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_PUNCH_LOOP_ANIM);
                renderComponent.animView.isLooping = false;
                px = startPos.x;
                py = startPos.y + (targetPos * 20);
                // The tower is cleared and the camera reset on every punch, so each loop starts
                // from the start framing.
                bossTower.clear();
                camBossNewGame.refreshCamPosStart();
                refresh();
                targetPos++;

                break;
            case "punchGroundOut":
                px = startPos.x;
                py = startPos.y;
                renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
                renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_PUNCH_OUT2_ANIM);
                renderComponent.animView.isLooping = false;
                camBossNewGame.refreshCamPosStart();
                bossTower.clear();
                refresh();

                break;
            case "lastPunch":
                // A 30-long white flash that runs at real time rather than game speed.
                EffectFlashColor endFlash = EffectFlashColor.create(0xffffff, 30);
                endFlash.useGameSpeed = false;


                // The ground patch must exist here, because the frame-139 callback,
                // shakeOnTreeSpawn, changes its animation.
                if (groundFxPatch == null)
                    createGroundPatch();

                px = startPos.x;
                py = startPos.y;
                renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
                renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_PUNCH_OUT2_ANIM);

                // The tree spawn's shake, glitch and camera change fire when this punch-out
                // animation reaches frame 139.
                renderComponent.animView.addCallbackOnFrame(new Callback(shakeOnTreeSpawn), 139);

                renderComponent.animView.isLooping = false;

                // The tower will grow from 290 below the boss's start position.
                bossTower.startPos.x = px;
                bossTower.startPos.y = py + (290);
                bossTower.clear();
                camBossNewGame.refreshCamPosStart();
                camBossNewGame.setCamForLastPunch();
                // -90 aims the burst of squares upward in screen space, where y grows downward, as
                // the bounds-bottom offset in punchGround implies.
                punchGround(-90);
                FxBackground.destroyFake3d();
                refresh();
                break;
            case "towerStart":
                startTower();
                addFloorTower();
                camBossNewGame.quickGoto();
                break;
            case "goUp":
                addFloorTowerSlow();
                break;
            case "goUpQuick":
                addFloorTowerQuick();
                break;
            case "goUpInstant":
                addFloorTowerInstant();
                break;
            case "endTower":
                endTower();
                break;
            case "fadeInWhite":
                fadeInWhiteBeforeExplode();
                break;
            case "explodeInTriangles":
                explodeIn3Triangles();


                break;
            case "takeTriangle":
                takeTriangle();
                break;
            case "drinkTriangle":
                drinkTriangle();
                break;
            case "transform1":
                tranform1();
                break;
            case "transform2":
                tranform2();
                break;
            // Every part-four message except playEndMushroom first calls
            // FxBackground.destroyFake3d.
            case "part4Beat":
                FxBackground.destroyFake3d();
                logicBeatPart4.beat();
                break;
            case "part4BeatIntro":
                FxBackground.destroyFake3d();
                logicBeatPart4.beatIntro();
                break;
            case "part4Bounce":
                FxBackground.destroyFake3d();
                logicBeatPart4.animToBounceOnWall();
                break;
            case "part4BounceOutToPipe":
                FxBackground.destroyFake3d();
                logicBeatPart4.part4BounceOutToPipe();

                break;
            case "part4BeatToIdle":
                FxBackground.destroyFake3d();
                logicBeatPart4.beatToIdle();

                break;
            case "part4Idle":
                FxBackground.destroyFake3d();
                logicBeatPart4.idle();
                break;
            case "part4Pacman":
                FxBackground.destroyFake3d();
                logicBeatPart4.animToPacman();
                break;
            case "part4Mario":
                FxBackground.destroyFake3d();
                logicBeatPart4.animToMario();
                break;
            case "part4AnimPipe":
                FxBackground.destroyFake3d();
                logicBeatPart4.animToPipeShoot();
                break;
            case "part4PipeShoot":
                FxBackground.destroyFake3d();
                logicBeatPart4.pipeShoot();
                break;
            case "part4AnimPipeOut":
                FxBackground.destroyFake3d();
                logicBeatPart4.pipeEnd();
                break;
            case "part4PipeDestroy":
                FxBackground.destroyFake3d();
                logicBeatPart4.createRippleThatDestroySpikes();
                break;
            case "part4PipeMove":
                FxBackground.destroyFake3d();
                logicBeatPart4.startMovingLeftRight();
                break;
            case "part4PipeStopMove":
                FxBackground.destroyFake3d();
                logicBeatPart4.logicBossNewGamePipe.stopMovingLeftRight();
                break;
            case "part4PipeAnimCircle":
                FxBackground.destroyFake3d();
                logicBeatPart4.logicBossNewGamePipe.animCircleAroundTheWorld();
                break;
            case "part4PipeAnimCircleIn":
                FxBackground.destroyFake3d();
                logicBeatPart4.logicBossNewGamePipe.animCircleAroundTheWorldIntro();
                break;
            case "stopFxCircleRotate":
                FxBackground.destroyFake3d();
                logicBeatPart4.logicBossNewGamePipe.stopFxCircleRotate();
                // The squares are destroyed here only outside story mode; in story mode they stay
                // for the later suck-in messages.
                if (!isStoryMode()) {
                    logicBeatPart4.logicBossNewGamePipe.destroyAllSquare();
                }

                break;
            // The canon ending takes a different pipe routine depending on whether the game is in
            // story mode.
            case "playCanonToEnd":
                FxBackground.destroyFake3d();
                if (isStoryMode()) {
                    logicBeatPart4.logicBossNewGamePipe.playCanonToEnd();
                } else {
                    logicBeatPart4.logicBossNewGamePipe.playCanonToEndNotStory();
                }

                break;
            // Outside story mode this message and addSuckSpeed return before doing anything.
            case "suckInAllEnemies":
                FxBackground.destroyFake3d();
                if (!isStoryMode()) {
                    return;
                }
                logicBeatPart4.logicBossNewGamePipe.suckInAllEnemies();
                logicBeatPart4.logicBossNewGamePipe.suckInAllHeroes();
                break;
            case "addSuckSpeed":
                FxBackground.destroyFake3d();
                if (!isStoryMode()) {
                    return;
                }
                logicBeatPart4.logicBossNewGamePipe.addSuckSpeed();
                break;
            case "playEndMushroom":
                logicBeatPart4.logicBossNewGamePipe.playEndMushroom();
                break;

            case "beamFromTree":
                logicThrowShit.createBeam();
                break;
            // This message is known and deliberately does nothing, so it avoids the
            // unknown-message warning below.
            case "SwingEars":
                break;
            // Any other token only logs a warning; the boss state is left unchanged.
            default:
                Debug.Log("BossNewGame WARNING, unkwown msg");
                break;
        }



    }

    private bool isStoryMode() {
        return MetaGameProgress.instance.modelTypeOfGame.isStoryMode();


    }

    private void tranform1() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM1_ANIM);
    }

    private void tranform2() {
        // The boss moves to the part-four idle position before the second transform plays there.
        logicBeatPart4.placeAtIdlePos();
        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM2_ANIM);
        // Frame 295 of the transform triggers the part-four camera beat, null-guarded in
        // BeatCamEffect.
        renderComponent.animView.addCallbackOnFrame(new Callback(BeatCamEffect), 295);

        // A new shake component is added on each transform2 message.
        addComponent(new LogicBossNewGameTransform2Shake());

    }
    void BeatCamEffect() {
        if (logicBeatPart4 != null) {
            logicBeatPart4.beatCamEffect();
        }
    }

    void destroyTriangleDividedGroup() {
        if (logicTriangleShootGroup == null) { return; }
        if (logicTriangleShootGroup.destroyed) { return; }

        logicTriangleShootGroup.destroyAndRemoveFromActor();
        logicTriangleShootGroup = null;
    }

    private void takeTriangle() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;

        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TAKE_TRIANGLE_ANIM);
    }

    private void drinkTriangle() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;

        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_DRINK_ANIM);

        // createTriangleDividedGroup replaces logicTriangleShootGroup, so refreshAnims must come
        // after it to reach the new group.
        createTriangleDividedGroup();
        logicTriangleShootGroup.refreshAnims();
    }

    private void fadeInWhiteBeforeExplode() {
        EffectFlashColorFadeIn.create(0xffffff, 30);

    }

    private void explodeIn3Triangles() {
        // The camera is set first, then the tower and ground patch are cleared, leaving only the
        // divided triangles and their shoot group.
        camBossNewGame.setCamForTriangleDivided();
        bossTower.clear();
        destroyGroundPatch();
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_DIVIDED_ANIM);
        renderComponent.animView.isLooping = false;


        createTriangleDividedGroup();

        EffectFlashColor.create(0xffffff, 60);

    }
    /// <summary>
    /// Tears down any previous group first, so only one triangle shoot group is attached at a time.
    /// </summary>
    void createTriangleDividedGroup() {
        destroyTriangleDividedGroup();
        this.logicTriangleShootGroup = addComponent(new LogicBossNewGameTriangleDividedShootGroup(this)) as LogicBossNewGameTriangleDividedShootGroup;
    }

    private void endTower() {
        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        // The animation is cleared and a burst is scheduled on frame 2, then the camera is turned
        // to the tower's end floor.
        renderComponent.animView.addCallbackOnFrame(new Callback(NewTowerBurst), 2);

        renderComponent.animView.isLooping = false;
        camBossNewGame.setCamForTowerEndFloor();
    }

    private void NewTowerBurst() {
        // Called from animation callbacks, so it checks the tower reference first.
        if (bossTower != null) {
            bossTower.burstNewTowerAttack();
        }
    }

    private void startTower() {
        bossTower.clear();
    }
    private void addFloorTowerInstant() {
        addFloorTower();
        // Playback jumps to frame 37 of the loop, so the burst registered for frame 39 fires two
        // frames later.
        int frame = 39;
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_ANIM);
        renderComponent.animView.addCallbackOnFrame(new Callback(NewTowerBurst), frame);
        renderComponent.animView.gotoAndPlay(37);

        camBossNewGame.setCamForTowerAddFloorInstant();
    }

    private void addFloorTowerQuick() {
        addFloorTower();
        // The same frame number drives both the animation burst and beamGroupAttack, keeping the
        // beam attack and the burst tied to frame 39.
        int target = 39;
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_ANIM);
        renderComponent.animView.addCallbackOnFrame(new Callback(NewTowerBurst), target);

        bossTower.beamGroupAttack(target);
    }

    private void addFloorTowerSlow() {
        addFloorTower();

        // The slow variant uses its own loop animation, with the burst and beam timing at frame 60
        // instead of 39.
        int target = 60;
        renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_SLOW_ANIM);
        renderComponent.animView.addCallbackOnFrame(new Callback(NewTowerBurst), target);

        bossTower.beamGroupAttack(target);
    }

    private void addFloorTower() {
        renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        // addFloor runs before the camera refresh and the y read, because both depend on the new
        // top floor.
        bossTower.addFloor();

        // The camera follows the tower; the boss is then moved to the top floor's y.
        camBossNewGame.refreshCamPosBasedOnTower();
        py = bossTower.getYOfLastFloor();

        refresh();
    }

    private void shakeOnTreeSpawn() {
        // A shake of 75 on the main camera marks the moment the tree bursts from the ground.
        EffectShake.addToActor(CameraFlash.mainCamera, 75, 0);

        GlitchMusicEffect glitchMusicEffect = new GlitchMusicEffect();
        // A glitch music effect is spawned at the current jukebox position with SPEED set to -10.
        MetaSpawn metaSpawnGlitch = ModelSpawnEnum.GLITCH_MUSIC_EFFECT.createMetaSpawnOnTime(timeline.getJukeboxPosition());

        metaSpawnGlitch.metaParams.setNumberToParam(ModelParamEnum.SPEED, -10);
        glitchMusicEffect.initWithMetaspawn(metaSpawnGlitch);

        camBossNewGame.setCamForTowerStart();

        // A full-screen speed-line effect is played at 120 fps.
        UIEffect fxPatch2 = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
        fxPatch2.renderComponent.animView.fps = 120;

        // The ground patch created by lastPunch switches to its ground animation here.
        groundFxPatch.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_GROUND_ANIM);

        if (warningWhenTowerStart != null) {
            warningWhenTowerStart.destroy();
        }


    }

    Square createSquare(float x, float y, float angle, float speed) {
        Square sq = Square.create();
        // x and y are offsets added to the boss's own position.
        sq.px = px + x;
        sq.py = py + y;
        // Velocity is the angle's unit vector times speed; at angle -90 with speed 20 this gives
        // vy = -20 and vx near 0.
        sq.physicComponent.vx = MyMath.myCos(angle) * speed;
        sq.physicComponent.vy = MyMath.mySin(angle) * speed;
        // The square is moved behind the actors and made not to aim at players or show an appear
        // effect, so it acts as debris.
        sq.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.backFxVisual);

        sq.prctChanceToAim = 0;
        sq.showAppearFx = false;
        return sq;
    }

    private void punchGround(int angle) {
        float xx = CameraFlash.mainCamera.px;
        float yy = CameraFlash.mainCamera.boundsFOV.bottom - 50;
        // Launches 45 squares. Each property draws from the meta-spawn random source with its own
        // seed multiple (2i, 3i, 4i, 5i), so the pattern depends on metaSpawn and the index and
        // not on a fresh random value.
        for (int i = 0; i < 45; i++) {
            // Speed is r * 20 + 10; for r = 0.5 this is 20, and the angle spreads 40 either side
            // of the given angle.
            float speed = MyMath.randomFromMetaSpawn(metaSpawn, (2 * i)) * (20) + 10;
            float rad = angle + MyMath.randomFromMetaSpawn(metaSpawn, (5 * i)) * 80 - 40;

            Square sq = createSquare(
                xx + (MyMath.randomFromMetaSpawn(metaSpawn, (3 * i)) * (30)) - 15,
            yy + (MyMath.randomFromMetaSpawn(metaSpawn, (4 * i)) * (30)) - 15,
            rad,
            speed);

            // Gravity 1 pulls the squares back down after launch.
            sq.physicComponent.gravY = 1;
            // Faster squares spin faster: at speed 20, rotSpeed is (20 / 30) * 15 = 10.
            sq.rotSpeed = (speed / 30) * 15;
            sq.shadowRender.animShadowView.setAnim(ModelFlashAnimationEnum.NULL);
            // Without the collision circle and shadow, the squares are visual only.
            sq.removeComponent(sq.getComponent(typeof(CollisionCircleComponent)));

        }
        // After the burst come a short half-strength white flash and an elastic camera kick.
        EffectFlashColor endFlash = EffectFlashColor.create(0xffffff, 3);
        endFlash.prct = 0.5f;
        EffectKickBackElastic.addToActor(CameraFlash.mainCamera, 0, 20, 10.0f);
    }

    public static BossNewGame create() {
        return new BossNewGame();
    }

    public override void drawDangerZone(DangerZone dangerZone) {
        base.drawDangerZone(dangerZone);

    }

}
