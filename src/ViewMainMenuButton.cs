/*
 * Animates a main menu button clip between states by playing frame ranges through one
 * LogicGotoFrame, and eases its vertical position toward a target picked from menu state. Each
 * transition jumps to a start frame and sets an end frame as the target, optionally with a
 * callback on arrival. refresh recomputes the target y, and update closes 10% of the gap on each
 * call.
 */
using UnityEngine;

public class ViewMainMenuButton : ViewBase {

    private LogicGotoFrame logicGoto;
    private float gotoY;
    private UI_MainMenu02 ui;

    public ViewMainMenuButton(UI_MainMenu02 pActor, DisplayObject pVisual)
        : base(pActor, pVisual) {
        this.ui = pActor;
        this.logicGoto = new LogicGotoFrame(84, this.visualMc);
        screen.addComponent(logicGoto);
        this.visual.updateInternal = false;
        refresh();
        quickY();
    }
    private const int FRAME_PARTY_SELECTED = 137;

    public void backFromOtherUI() {
        playFromTo(335, 383, new Callback(gotoIdleQuick));
    }

    private void gotoIdleQuick() {
        logicGoto.frame = 84;
        logicGoto.quickGoto();
    }

    public void toPlaylist(Callback c) {
        int frameEnd = 297;
        if (isBtnCenter()) {
            frameEnd = 297;
        }
        playFromTo(261, frameEnd, c);
    }

    public void toChallenge(Callback callback) {
        int frameEnd = 334;
        if (isBtnCenter()) {
            frameEnd = 334;
        }
        playFromTo(298, frameEnd, callback);
    }

    public void toPartyMode(Callback callback) {
        playFromTo(84, FRAME_PARTY_SELECTED, callback);
    }

    public void backToIdleFromParty(Callback callback) {
        playFromTo(138, 203, callback);
    }

    public void backToIntro() {
        playFromTo(216, 254);
    }

    /// <summary>
    /// Jumps to a, then targets b, so each transition plays from a known start.
    /// </summary>
    private void playFromTo(int a, int b) {
        logicGoto.frame = a;
        logicGoto.quickGoto();
        logicGoto.frame = b;
    }

    private void playFromTo(int a, int b, Callback c) {
        playFromTo(a, b);
        logicGoto.callbackOnReach = c;
    }

    /// <summary>
    /// True only once the target is the party-selected frame and it has been reached.
    /// </summary>
    internal bool isPartySelected() {
        if (logicGoto.frame != FRAME_PARTY_SELECTED) {
            return false;
        }
        if (!logicGoto.isOnFrame()) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns -100 when the exit button shows or the button is centered (party level below 6),
    /// otherwise 0.
    /// </summary>
    public float getPositionY() {
        if (this.ui.isShowingExitBtn()) {
            return -100;
        }
        if (isBtnCenter()) {
            return -100;
        } else {
            return 0;
        }
    }

    private bool isBtnCenter() {
        if (MetaGameProgress.instance.metaRewardAnimation.lastPartyLevel >= 6) {
            return false;
        } else {
            return true;
        }
    }

    public override void refresh() {
        base.refresh();
        gotoY = getPositionY();
    }

    public override void update() {
        base.update();
        // E.g. easing from y 0 toward -100 gives -10, then -19, then about -27.
        this.visual.y += (gotoY - this.visual.y) * .1f;
    }

    /// <summary>
    /// Called in the constructor so the button appears at its target without easing in.
    /// </summary>
    private void quickY() {
        this.visual.y = gotoY;
    }

    internal bool isOnFrame() {
        return this.logicGoto.isOnFrame();
    }

    /// <summary>
    /// Jumps ahead to frame 35 only from an earlier frame; a clip already past 35 is left alone.
    /// </summary>
    internal void animStartQuicker() {
        if (this.visualMc.currentFrame > 35) {
            return;
        }
        this.visualMc.gotoAndStop(35);
    }
}
