/// <summary>
/// When one of its nodes is newly completed, flies a triangle effect from the hero to a landing
/// point on anim, then plays anim to the stop frame for the new completion count.
/// checkNewlyComplete disables map navigation and launches the arc. The arc's end callback,
/// playAnim, shakes the screen, plays sounds and sets the LogicGotoFrame target. onArrivedToFrame
/// runs that stop's callback, re-enables navigation and updates the optional link. refresh snaps
/// without animation to the frame for the completed-but-not-new count.
/// </summary>
public class LogicCompleteNodePlayAnim : LogicCompleteNode {
    public MovieClip anim;
    public LogicGotoFrame logicGoto;
    public LogicMap logicMap;
    public MetaMapLink linkToEnableWhenAllComplete;


    /// <summary>
    /// Stop frames indexed by completion count. The constructor pushes entry 0 at frame 1 for none
    /// completed, so addFrameToStop calls fill counts 1, 2 and onward in call order.
    /// </summary>
    public VectorFlash<FlashAnimationViewCallback> frames = new VectorFlash<FlashAnimationViewCallback>();
    /// <summary>
    /// Landing offsets relative to anim's position, indexed by the completed-but-not-new count when
    /// the arc starts. Indexes with no entry land on anim's own position through posZero.
    /// </summary>
    public VectorFlash<Point> posTriangleLand = new VectorFlash<Point>();

    public bool rotateShake;

    public bool playSound = true;

    Callback currentAnimCallback;

    Point posZero = new Point();

    public LogicCompleteNodePlayAnim(MovieClip pAnim, LogicMap pLogicMap) {
        anim = pAnim;
        frames.push(new FlashAnimationViewCallback(null, 1, false));
        logicMap = pLogicMap;
        logicGoto = new LogicGotoFrame(1, anim);
        logicMap.actor.addComponent(logicGoto);
        logicGoto.invisibleOnFirstFrame = true;
    }

    public void addFrameToStop(int frame, System.Action callback = null) {
        frames.push(new FlashAnimationViewCallback(callback == null ? null : new Callback(callback), frame, false));
    }

    public void addPosToLandOn(Point pos) {
        posTriangleLand.push(pos);
    }

    public void setlinkToEnableWhenAllComplete(MetaMapLink metaLink) {
        linkToEnableWhenAllComplete = metaLink;
    }

    override public void checkNewlyComplete() {
        MetaMapNode newComplete = getNewlyCompleted();
        if (newComplete == null) return;
        // Navigation stays off until onArrivedToFrame.
        logicMap.logicNavigateInMap.enabled = false;
        createTriangleArc();
    }

    void createTriangleArc() {
        int startX = (int)logicMap.actorMapLogic.heroCursor.px;
        int startY = (int)logicMap.actorMapLogic.heroCursor.py;

        GameEffect ge = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TRIANGLE_UNLOCK,
            startX, startY);
        LogicRotate.addToActor(ge);
        int numCompleteNotNew = getNumCompletedButNotNew();
        Point triangleLanding = getPosTriangleLand(numCompleteNotNew); 

        // Targets the landing offset shifted by anim's position.
        LogicArcMove la = LogicArcMove.create(startX, startY, triangleLanding.x + anim.x, triangleLanding.y + anim.y);
        la.prctEase = 0.01f;
        ge.addComponent(la);
        // The triangle is passed along so playAnim can destroy it on arrival.
        la.callbackOnEnd = new Callback<GameEffect>(playAnim, ge);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_TUTO_MAP_TRANSITION_FINISH_HIT);
    }

    void playAnim(GameEffect triangleToDestroy) {

        playSoundAccordingToProgress();
        triangleToDestroy.destroy();

        if (rotateShake) {
            EffectShakeRotateUI.addToActor(logicMap.actor, CameraFlashContainers.instance.container, 5);
        } else {
            EffectShakeUI.addToActor(logicMap.actor, CameraFlashContainers.instance.container, 15, 15);
        }
        

        // Counts every completed node here, whereas refresh counts only completed-but-not-new
        // ones.
        int numComplete = getNumCompleted();
        FlashAnimationViewCallback fanim =  getCallbackAt(numComplete);
        logicGoto.frame = fanim.frame;

        currentAnimCallback = fanim.callback;
        // The stop's callback waits in currentAnimCallback until anim reaches fanim.frame.
        logicMap.actor.addComponent(new LogicCallbackOnFrame(new Callback(onArrivedToFrame), fanim.frame, false, anim));

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(playSoundBossPath), 215, anim);

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_RIPPLE_ANIM,
            (int)triangleToDestroy.px, (int)triangleToDestroy.py);
    }

    private void playSoundAccordingToProgress() {
        if (!playSound) return;
        int numCompleteNotNew = getNumCompletedButNotNew();

        // Exactly one completed-but-not-new node gets the special sound; any other count gets the
        // activate sound.
        if(numCompleteNotNew == 1) {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_TUTO_MAP_TRIANGLE_CREATE_SPECIAL);
        } else {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_TUTO_MAP_TRIANGLE_ACTIVATE);
        }
    }

    void playSoundBossPath() {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_TUTO_MAP_PATH_BUILD_BOSS);
    }

    public void onArrivedToFrame() {
        if (currentAnimCallback != null) currentAnimCallback.DoCallback();
        logicMap.logicNavigateInMap.enabled = true;

        // New completions count here.
        if(linkToEnableWhenAllComplete != null) linkToEnableWhenAllComplete.isEnabled = isAllNodesCompleted();
    }

    override public void refresh() {
        base.refresh();
        int numComplete = getNumCompletedButNotNew();
        FlashAnimationViewCallback fanim = getCallbackAt(numComplete);
        logicGoto.frame = fanim.frame;
        logicGoto.quickGoto();

        // Stricter than onArrivedToFrame: every node must also be no longer new.
        if (linkToEnableWhenAllComplete != null) linkToEnableWhenAllComplete.isEnabled = isAllNodesCompletedAndNotNew();
    }

   
    /// <summary>
    /// Clamps out-of-range counts: negatives to the first entry, large ones to the last. With three
    /// frames, a count of 5 uses frames[2].
    /// </summary>
    FlashAnimationViewCallback getCallbackAt(int i) {
        if (i < 0) return frames[0];
        if (i >= frames.length) return frames[frames.length - 1];
        return frames[i];
    }
    
    Point getPosTriangleLand(int i) {
        if (i < 0) return posZero;
        if (i >= posTriangleLand.length) return posZero;
        return posTriangleLand[i];
    }

    /// <summary>
    /// One node gives frames[0] at frame 1 and frames[1] at the last frame, so completing it plays
    /// the whole animation.
    /// </summary>
    public static LogicCompleteNodePlayAnim createSingle(MetaMapNode node, MovieClip pAnim, LogicMap pLogicMap) {
        LogicCompleteNodePlayAnim l = new LogicCompleteNodePlayAnim(pAnim, pLogicMap);
        l.addNode(node);
        l.addFrameToStop(pAnim.totalFrames);
        return l;
    }
}
