/// <summary>
/// Acts as the final spinning stage that replaces the regular spectra stages. When it is built, it
/// destroys every FxSpectraStage, and it also destroys itself if another end stage already exists.
/// A tween component holds the spin speed, and each update adds that speed to the view's rotation.
/// Messages can change the target speed or start a grow-and-destroy fade. A rewind stops the spin
/// and recentres the stage on the camera. A checkpoint that arrives during game over starts a
/// delayed fade that destroys it.
/// </summary>
public class FxSpectraStageEnd : Spawn {
    public LogicSpectraAllRoom logicSpectraAllRoom;
    public TweenNumberComponent tween;
    private bool fadeOut;
    private Callback callbackOnCheckpoint;

    public FxSpectraStageEnd() : base() {
        doNotDestroyFlag = true;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_SPECTRA_STAGE_END_EASY_2_ANIM);
        renderComponent.animView.isLooping = false;
        renderComponent.animView.gotoAndStop(1);

        tween = new TweenNumberComponent();
        addComponent(tween);
        // The tween eases from 0 toward a target of 1 with ease 0.01, so the spin starts still and
        // speeds up gradually.
        tween.gotoValue = 1;
        tween.value = 0;
        tween.ease = 0.01f;
        logicSpectraAllRoom = new LogicSpectraAllRoom(this, renderComponent.animView.anim);
        addComponent(logicSpectraAllRoom);

        destroyIfOtherStage();
        // Removing the regular stages after this one is added hands the room logic over to the end
        // stage.
        GameScene.instance.enemyManager.destroyAll(typeof(FxSpectraStage));
    }

    public override void start() {
        base.start();

        LogicRewindMusic logicRewindMusic = getLogicRewind();
        logicRewindMusic.callbackAfterRewind.addCallback(new Callback(afterRewind));
        callbackOnCheckpoint = new Callback(onCheckpoint);
        getLogicCheckpoint().callbackOnNewCheckpoint.addCallback(callbackOnCheckpoint);
    }

    public LogicRewindMusic getLogicRewind() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicRewindMusic)) as LogicRewindMusic;
    }

    /// <summary>
    /// A rewind resets rotation to 0. gotoQuick with a target of 0 sets the spin speed to 0 at
    /// once, and the stage moves back to the camera's position.
    /// </summary>
    private void afterRewind() {
        renderComponent.animView.rotation = 0;
        setRandomPos();
        tween.gotoValue = 0;
        tween.gotoQuick();
    }

    
    public override void destroy() {
        if (destroyed) {
            return;
        }
        base.destroy();
        getLogicCheckpoint().callbackOnNewCheckpoint.removeCallback(callbackOnCheckpoint);
    }

    private void onCheckpoint() {
        LogicEndLevel logicEndLevel = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicEndLevel)) as LogicEndLevel;
        if (!logicEndLevel.isGameOver) {
            return;
        }
        // Here the wait is 30, compared with 1 for the regular stage, so the end stage lingers
        // longer before it fades.
        LogicFadeInAlphaToDestroy.addToActor(this).wait = 30;
    }

    public LogicCheckPointCheck getLogicCheckpoint() {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
    }

    private void destroyIfOtherStage() {
        if (hasOtherStage()) {
            destroy();
        }
    }



    public bool hasOtherStage() {
        // The list includes this instance, so the check needs more than one entry. Because of
        // that, the second end stage to be created destroys itself.
        VectorFlash<Actor> otherStageList = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(FxSpectraStageEnd), new VectorFlash<Actor>());
        if (otherStageList.Length > 1) {
            FxSpectraStageEnd firstOtherEnd = otherStageList[0] as FxSpectraStageEnd;
            if (firstOtherEnd != null) {
                return true;
            }
        }
        return false;
    }

    public override void setRandomPos() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void update() {
        base.update();
        // The tween value is a per-frame rotation increment, not an angle. For example, at 1 the
        // view turns one unit every update.
        renderComponent.animView.rotation += tween.value;
        checkToFadeOut();
    }

    /// <summary>
    /// After "fadeOut", the scale grows by 0.01 per update on both axes together. Growing by 1.5
    /// takes 150 updates, and the stage is destroyed once scaleX reaches 2.5.
    /// </summary>
    private void checkToFadeOut() {
        if (!fadeOut) {
            return;
        }
        renderComponent.animView.scaleX += 0.01f;
        renderComponent.animView.scaleY = renderComponent.animView.scaleX;
        if (renderComponent.animView.scaleX >= 2.5f) {
            destroy();
        }
    }

    public override void receiveMessage(string str) {
        string[] strSplit = str.Split(Constants.CHAR_UNDERSCORE);
        switch (strSplit[0]) {
            case "rotateAll":
                logicSpectraAllRoom.rotate();
                break;
            case "rotateSpeed":
                // "rotateSpeed_3" sets the target speed to 3. The tween then eases the spin toward
                // it.
                tween.gotoValue = FlashUtils.myParseFloat(strSplit[1]);
                break;
            case "fadeOut":
                fadeOut = true;
                break;
        }
    }


    public new static FxSpectraStageEnd create() {
        FxSpectraStageEnd spawn = new FxSpectraStageEnd();
        return spawn;
    }

}
