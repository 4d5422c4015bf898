/// <summary>
/// Drives a background stage made of rooms and moves the main camera between them. A LogicGoto
/// component attached to the camera moves it toward target coordinates. receiveMessage turns
/// underscore-separated commands into camera targets or room rotations. Music rewind removes the
/// camera mover and resets the stage animation to frame 1, and the next message rebuilds the mover.
/// When a checkpoint arrives during game over, the stage fades out and destroys itself. If another
/// stage instance is already registered, the new one destroys itself right after it is built.
/// </summary>
public class FxSpectraStage : Spawn {
    private LogicGoto logicGoto;
    public LogicSpectraAllRoom logicSpectraAllRoom;
    private Callback callbackOnCheckpoint;

    public FxSpectraStage() : base() {
        // Set so that the stage is not removed by the normal bulk clean-up, which is why this
        // class does its own teardown in destroy.
        doNotDestroyFlag = true;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_SPECTRA_STAGE_EASY_ANIM);
        renderComponent.animView.isLooping = false;
        renderComponent.animView.gotoAndStop(1);
        // The camera is snapped back to its starting position before the mover is attached, so
        // every room target is reached from the same origin.
        CameraFlash.mainCamera.px = CameraFlash.mainCamera.startingPos.x;
        CameraFlash.mainCamera.py = CameraFlash.mainCamera.startingPos.y;

        logicGoto = new LogicGoto();
        logicGoto.speed = 5;
        CameraFlash.mainCamera.addComponent(logicGoto);
        logicSpectraAllRoom = new LogicSpectraAllRoom(this, renderComponent.animView.anim);
        addComponent(logicSpectraAllRoom);


        // This has to run after enemyManager.add(this), because hasOtherStage counts this instance
        // among the registered stages.
        destroyIfOtherStage();
    }

    /// <summary>
    /// Rewind and checkpoint hooks are wired here and not in the constructor, presumably because
    /// the logic managers they look up are expected to exist by start.
    /// </summary>
    public override void start() {
        base.start();

        LogicRewindMusic logicRewindMusic = getLogicRewind();
        logicRewindMusic.callbackOnRewind.addCallback( new Callback( onStartRewind) );
        logicRewindMusic.callbackAfterRewind.addCallback(new Callback(onRewindFinished));
        callbackOnCheckpoint = new Callback(onCheckpoint);
        getLogicCheckpoint().callbackOnNewCheckpoint.addCallback(callbackOnCheckpoint);
    }

    public LogicRewindMusic getLogicRewind() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicRewindMusic)) as LogicRewindMusic;
    }

    public LogicCheckPointCheck getLogicCheckpoint() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
    }

    /// <summary>
    /// This runs on every new checkpoint but acts only when the level has ended in game over. The
    /// stage then fades and destroys itself after a wait of 1.
    /// </summary>
    private void onCheckpoint() {
        LogicEndLevel logicEndLevel = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicEndLevel)) as LogicEndLevel;
        if (!logicEndLevel.isGameOver) {
            return;
        }
        LogicFadeInAlphaToDestroy.addToActor(this).wait = 1;
    }

    private void onRewindFinished() {
        if (destroyed) {
            return;
        }
        renderComponent.animView.gotoAndStop(1);
        renderComponent.animView.anim.gotoAndStop(1);
    }

    /// <summary>
    /// Removing the camera mover stops the camera from drifting during the rewind. receiveMessage
    /// recreates the mover on the next command.
    /// </summary>
    private void onStartRewind() {
        if (logicGoto == null) return;
        logicGoto.destroyAndRemoveFromActor();
        logicGoto = null;
    }

    public override void destroy() {
        if (destroyed) {
            return;
        }
        base.destroy();
        // The checkpoint callback is removed by the same instance stored in start. Without that, a
        // destroyed stage would keep reacting to checkpoints.
        getLogicCheckpoint().callbackOnNewCheckpoint.removeCallback( callbackOnCheckpoint );
        if (logicGoto == null) return;
        logicGoto.destroyAndRemoveFromActor();
        logicGoto = null;
    }

    public bool hasOtherStage() {
        // The list includes this instance. A count above 1 means at least one other FxSpectraStage
        // is registered, and the code also checks that the first entry casts to the type.
        VectorFlash<Actor> otherStageList = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(FxSpectraStage), new VectorFlash<Actor>());
        if (otherStageList.Length > 1) {
            FxSpectraStage firstOtherEnd = otherStageList[0] as FxSpectraStage;
            if (firstOtherEnd != null) {
                return true;
            }
        }
        return false;
    }

    private void destroyIfOtherStage() {
        if (hasOtherStage()) {
            destroy();
        }
    }

    public override void setRandomPos() {

    }

    /// <summary>
    /// A rebuilt mover keeps its default speed, so commands that do not set speed (ToRoom2Quick,
    /// ToRoom4) use that default.
    /// </summary>
    private void checkToRebuildLogicGoto() {
        if (logicGoto == null) {
            logicGoto = new LogicGoto();
            CameraFlash.mainCamera.addComponent(logicGoto);
        }
    }

    public override void receiveMessage(string str) {
        if (destroyed) {
            return;
        }
        // Commands look like "name_arg". For example, "rotate_2" splits into ["rotate","2"], and
        // the room index parses to 2.
        checkToRebuildLogicGoto();
        string[] strSplit = str.Split(Constants.CHAR_UNDERSCORE);
        switch (strSplit[0]) {
            // ToRoom0 and ToRoom1 set only x, and ToRoom2 sets only y, so the other axis keeps its
            // previous target. Going 0→1→2 ends at (1440, 1000).
            case "ToRoom0":
                logicGoto.speed = 1;
                logicGoto.pos.x = 1440;
                break;
            case "ToRoom1":
                logicGoto.speed = 2;
                logicGoto.pos.x = 1440;
                break;
            case "ToRoom2":
                logicGoto.speed = 2;
                logicGoto.pos.y = 1000;
                break;
            // quickGoto is used for the instant variants. It is called after both target
            // coordinates are written, so the jump lands on the new target.
            case "ToRoom2Quick":
                logicGoto.pos.x = 1440;
                logicGoto.pos.y = 1000;
                logicGoto.quickGoto();
                break;
            case "ToRoom3":
                logicGoto.speed = 2;
                logicGoto.pos.x = 4321.8f;
                logicGoto.pos.y = 1000;
                break;
            case "ToRoom4":
                logicGoto.pos.x = 4321.8f;
                logicGoto.pos.y = 1000;
                logicGoto.quickGoto();
                // Entering room 4 starts the stage animation, which the constructor left stopped
                // on frame 1.
                renderComponent.animView.play();
                break;
            case "rotateAll":
                logicSpectraAllRoom.rotate();
                break;
            case "rotate":
                int roomIndex = (int)FlashUtils.myParseFloat(strSplit[1]);
                logicSpectraAllRoom.rotateOne(roomIndex);
                break;
            case "rotateRoom2":
                logicSpectraAllRoom.rotateRoom2();
                break;
        }
    }

    public new static FxSpectraStage create() {
        FxSpectraStage spawn = new FxSpectraStage();
        return spawn;
    }

    /// <summary>
    /// Forwards a room hit to the shared room logic, so external shooters do not need access to
    /// logicSpectraAllRoom.
    /// </summary>
    public void shootFromMsg(SpectraRoomMsg spectraRoomMsg) {
        logicSpectraAllRoom.hitRandomRoom2(spectraRoomMsg);
    }
    


}
