/*
 * Drives a rotating wheel that the hero rides from an entry node toward a next-step node. The
 * constructor hooks node callbacks and a LogicGotoFrame on the wheel animation. Each update
 * recomputes world-space thresholds from the wheel's origin, and JumpWheelNode reads them through
 * canEnter, canDrop and canJumpOut. onBeat, called from outside, restarts the animation and turns
 * the inner clip 90 degrees. Landing, leaving and reaching the next step switch the animation on
 * or off.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class JumpWheel : ActorComponent {
    public enum SIDE {
        LEFT,
        RIGHT

    }

    public LogicMap logicMap;
    public MovieClip animJumpWheel;
    public MetaMapNode entryNode;
    public MetaMapNode nextStepNode;
    public MetaMapNode dropNode;
    /// <summary>
    /// Sets the turn direction and which side of the wheel's x the entry and drop thresholds lie
    /// on.
    /// </summary>
    public SIDE entrySide;

    public const int BEAT_FRAME = 83;
    public int nextFrameBeat = BEAT_FRAME;

    public float xMinEntry;
    public float xMaxDrop;
    public float yMinOut;
    Point p = new Point();
    /// <summary>
    /// One distance from the wheel origin, used for all three thresholds.
    /// </summary>
    public float distToValidateNode = 120;
    /// <summary>
    /// Set on jumping on or off the wheel, so the next onBeat restarts the animation without
    /// turning the child clip.
    /// </summary>
    bool skipABeat;

    LogicGotoFrame logicGoto;

    public JumpWheel(LogicMap i_LogicMap, MovieClip i_AnimJumpWheel, MetaMapNode i_EntryNode, MetaMapNode i_NextStepNode, MetaMapNode i_DropNode,
        SIDE i_EntrySide) {
        logicMap = i_LogicMap;
        logicMap.actor.addComponent(this);
        animJumpWheel = i_AnimJumpWheel;
        entryNode = i_EntryNode;
        nextStepNode = i_NextStepNode;
        dropNode = i_DropNode;
        entrySide = i_EntrySide;



        // JumpFromEntry goes in the slot JumpWheelNode fills with its exit handler, so it runs
        // when the hero leaves the entry node.
        logicMap.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(entryNode, null, null, JumpFromEntry));
        logicMap.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(nextStepNode, NextStepReached));


        // Targets the last frame and jumps there at once, so the wheel starts parked on its final
        // frame.
        logicGoto = new LogicGotoFrame(animJumpWheel.totalFrames, animJumpWheel);
        logicGoto.quickGoto();

        actor.addComponent(logicGoto);
    }

    override public void update() {
        base.update();
        calcBounds();

    }

    /// <summary>
    /// JumpWheelNode points the entry node's wheel-side neighbour at the wheel node while entry is
    /// open. Heading there stops the animation until landing. The skip is set whichever way the
    /// hero goes.
    /// </summary>
    private void JumpFromEntry() {
        skipABeat = true;
        if (entrySide == SIDE.LEFT) {
            if (logicMap.logicNavigateInMap.gotoNode == this.entryNode.left) {
                enableAnim(false);

            }
        }

        else {
            if (entrySide == SIDE.RIGHT && logicMap.logicNavigateInMap.gotoNode == this.entryNode.right) {
                enableAnim(false);

            }
        }
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_SIDES);

    }

    internal void onExitWheel() {
        enableAnim(false);
        skipABeat = true;
    }

    virtual public void onLandWheel() {
        enableAnim(true);
    }

    private void NextStepReached() {
        enableAnim(true);
    }

    protected void enableAnim(bool b) {
        logicGoto.enabled = b;
        if (b) {
            animJumpWheel.play();
        }
        else {
            animJumpWheel.stop();
        }
    }

    /// <summary>
    /// Example for RIGHT with the origin at world x=500 and distance 120: xMinEntry=380 and
    /// xMaxDrop=620. LEFT mirrors these to 620 and 380. yMinOut is the origin's y minus 120 on both
    /// sides.
    /// </summary>
    void calcBounds() {
        p.x = 0;
        p.y = 0;
        p = animJumpWheel.localToGlobal(p);
        p = CameraFlash.mainCamera.getCoordInWorld(p.x, p.y);

        if (entrySide == SIDE.RIGHT) {
            xMinEntry = p.x - distToValidateNode;
            xMaxDrop = p.x + distToValidateNode;
        }
        else {
            xMinEntry = p.x + distToValidateNode;
            xMaxDrop = p.x - distToValidateNode;

        }

        yMinOut = p.y - distToValidateNode;
    }


    /// <summary>
    /// Does nothing while the frame driver is disabled. A pending skip uses up one beat without a
    /// turn, and every handled beat replays the animation from frame 1.
    /// </summary>
    virtual public void onBeat() {
        if (logicGoto.enabled == false) return;
        if (!skipABeat) {
            rotate();

        }
        skipABeat = false;
        animJumpWheel.gotoAndPlay(1);
    }

    /// <summary>
    /// Adds 90 degrees for RIGHT and subtracts 90 for LEFT, on the inner clip only.
    /// </summary>
    void rotate() {
        if (entrySide == SIDE.RIGHT) {
            childMc.rotation += 90;
        }

        else {
            childMc.rotation -= 90;
        }
    }

    /// <summary>
    /// Needs the animation before frame 60 and the node beyond xMinEntry on the entry side: left of
    /// it for RIGHT, right of it for LEFT.
    /// </summary>
    internal bool canEnter(MetaMapNode node) {
        if (isAnimNotRotating() == false) return false;
        if (entrySide == SIDE.RIGHT) return node.x < xMinEntry;
        else return node.x > xMinEntry;
    }

    /// <summary>
    /// Drop uses the opposite side: right of xMaxDrop for RIGHT, left of it for LEFT.
    /// </summary>
    internal bool canDrop(MetaMapNode node) {
        if (isAnimNotRotating() == false) return false;
        if (entrySide == SIDE.RIGHT) return node.x > xMaxDrop;
        else return node.x < xMaxDrop;
    }

    /// <summary>
    /// True once the node's y is below the origin's y minus distToValidateNode.
    /// </summary>
    internal bool canJumpOut(MetaMapNode node) {
        if (isAnimNotRotating() == false) return false;
        return node.y < yMinOut;
    }

    public bool isAnimNotRotating() {
        return animJumpWheel.currentFrame < 60;
    }

    /// <summary>
    /// Looked up by child name on each access, with no caching.
    /// </summary>
    public MovieClip mcWheel {
        get { return (MovieClip)animJumpWheel.getChildByName("mcWheel"); }
    }

    public MovieClip childMc {
        get { return (MovieClip)mcWheel.getChildByName("childMc"); }
    }

}
