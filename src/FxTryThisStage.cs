/// <summary>
/// Runs the try-this stage. The background animation's named children supply the room coordinates,
/// and a LogicGoto on the main camera moves it between rooms. Components for the first door, the
/// black hole and the last room share this actor and its animation. receiveMessage maps room
/// commands to camera targets and speeds, and also triggers the last-room intro and the fade out.
/// Reaching a checkpoint sets doNotDestroyFlag, so after that point the stage survives normal
/// clean-up.
/// </summary>
public class FxTryThisStage : Spawn {
    private LogicGoto logicGoto;
    private LogicTryThisFirstDoor logicFirstDoor;
    private LogicTryThisBlackHole logicBlackHole;
    private LogicLastRoom logicLastRoom;
    private Callback callbackOnCheckpoint;

    public FxTryThisStage() : base() {
  
       
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_TRY_THIS_STAGE_ANIM);
        renderComponent.animView.isLooping = false;
        renderComponent.animView.gotoAndStop(1);
        CameraFlash.mainCamera.px = CameraFlash.mainCamera.startingPos.x;
        CameraFlash.mainCamera.py = CameraFlash.mainCamera.startingPos.y;

        logicGoto = new LogicGoto();
        logicGoto.speed = 5;

        logicFirstDoor = new LogicTryThisFirstDoor(this);
        addComponent(logicFirstDoor);

        // The mover lives on the camera, not on this actor, so destroy has to detach it
        // explicitly.
        CameraFlash.mainCamera.addComponent(logicGoto);

        logicBlackHole = new LogicTryThisBlackHole(this, renderComponent.animView.anim);
        addComponent(logicBlackHole);

        logicLastRoom = new LogicLastRoom(this);
        addComponent(logicLastRoom);
        // The last-room patch stays hidden until "playLastRoomIntro" shows it and fades it in.
        lastRoomPatch.visible = false;
        // This runs after this stage is registered, so when there are two, the first listed stage
        // is destroyed.
        destroyOtherStage();

    }

    public override void start() {
        base.start();
        // When no checkpoint logic exists, start registers no callback. destroy repeats the null
        // check before it unregisters.
        LogicCheckPointCheck logicCheckPointCheck = getCheckPointLogic();
        if (logicCheckPointCheck == null) {
            return;
        }
        callbackOnCheckpoint = new Callback(onCheckpoint);
        logicCheckPointCheck.callbackOnNewCheckpoint.addCallback(callbackOnCheckpoint);

    }

    /// <summary>
    /// Setting the flag on the first checkpoint keeps the stage alive from then on. Before any
    /// checkpoint, normal clean-up can still remove it.
    /// </summary>
    private void onCheckpoint() {
        doNotDestroyFlag = true;

    }

    public LogicCheckPointCheck getCheckPointLogic() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
    }

    public override void destroy() {
        if (destroyed) {
            return;
        }
        base.destroy();
        LogicCheckPointCheck logicCheckPointCheck = getCheckPointLogic();
        if (logicCheckPointCheck != null) { 
            logicCheckPointCheck.callbackOnNewCheckpoint.removeCallback(callbackOnCheckpoint);
        }
   
        // The camera mover is always created in the constructor, so destroy can detach it without
        // a null check.
        logicGoto.destroyAndRemoveFromActor();
        logicGoto = null;
    }


    public static void destroyOtherStage() {
        VectorFlash<Actor> otherEndList = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(FxTryThisStage), new VectorFlash<Actor>());
        if (otherEndList.Length > 1) {
            FxTryThisStage firstOtherEnd = otherEndList[0] as FxTryThisStage;
            firstOtherEnd.destroy();
        }
    }

    public override void setRandomPos() {

    }

    public override void receiveMessage(string str) {
        string[] strSplit = str.Split(Constants.CHAR_UNDERSCORE);
        switch (strSplit[0]) {
            case "ToRoom0":
                logicGoto.speed = 1;
                // Room targets are read from the animation's "room1" and "room2" children on every
                // message. If those clips move, the camera follows their current coordinates.
                logicGoto.pos.x = room1.x;
                logicGoto.pos.y = room1.y;
                break;
            case "ToRoom1":
                logicGoto.pos.x = room1.x;
                logicGoto.pos.y = room1.y;
                logicGoto.speed = 3;
                break;
            case "ToRoom2":
                logicGoto.pos.x = room2.x;
                logicGoto.pos.y = room2.y;
                logicGoto.speed = 3.5f;
                break;
            // The ToRoom2 variants share one target and differ only in speed: 2 for Slow, 3.5 for
            // normal, 5 for Fast, and an instant jump for Quick.
            case "ToRoom2Slow":
                logicGoto.pos.x = room2.x;
                logicGoto.pos.y = room2.y;
                logicGoto.speed = 2f;
                break;
            case "ToRoom2Fast":
                logicGoto.pos.x = room2.x;
                logicGoto.pos.y = room2.y;
                logicGoto.speed = 5f;
                break;
            case "ToRoom2Quick":
                logicGoto.pos.x = room2.x;
                logicGoto.pos.y = room2.y;
                logicGoto.quickGoto();
                break;
            case "playLastRoomIntro":
                logicLastRoom.playLastRoomIntro();
                lastRoomPatch.visible = true;
                // The patch becomes visible before the fade-in effect starts, so the effect has a
                // visible clip to animate.
                EffectFadeInMovieclip.addToActor(this, 100, 0, lastRoomPatch);
                break;
            case "fadeOut":
                LogicFadeInAlphaToDestroy.addToActor(this);
                break;
        }
    }

    public void strike(TryThisBlackHoleMsg msg) {
        logicBlackHole.strike(msg);
    }


    /// <summary>
    /// Each property looks up a named child of the current animation on every access, and the
    /// result is cast for the callers.
    /// </summary>
    public MovieClip firstDoorMc {
        get {
            return (MovieClip)renderComponent.animView.anim.getChildByName("firstDoorMc");
        }
    }

    public MovieClip room1 {
        get {
            return (MovieClip)renderComponent.animView.anim.getChildByName("room1");
        }
    }

    public MovieClip room2 {
        get {
            return (MovieClip)renderComponent.animView.anim.getChildByName("room2");
        }
    }

    public MovieClip lastRoomIntro {
        get {
            return (MovieClip)renderComponent.animView.anim.getChildByName("lastRoomIntro");
        }
    }

    public DisplayObject lastRoomPatch {
        get {
            return renderComponent.animView.anim.getChildByName("lastRoomPatch") as DisplayObject;
        }
    }

    public new static FxTryThisStage create() {
        FxTryThisStage spawn = new FxTryThisStage();
        return spawn;
    }

}
