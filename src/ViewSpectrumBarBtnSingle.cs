/*
 * One bar of the spectrum: a FlashAnimationView on the given clip, which the owning
 * ViewSpectrumBarBtn positions and configures through public fields before each refresh. refresh
 * reapplies modelAnim and then stops on frameOfLast or frameOfNotLast depending on isLast; both
 * are frame 1 by default. fadeOut attaches a LogicAlphaOnOff whose reach callback destroys the
 * bar, which is how the owner's bars disappear.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


public class ViewSpectrumBarBtnSingle : ViewBase {

    public LogicAlphaOnOff logicAlpha;

    public bool isLast;

    public float rotation;

    public ModelFlashAnimation modelAnim;
    LogicAlphaOnOff logicAlphaOnOff;
    public bool isReversed;
    public FlashAnimationView animView;
    public float scale = 1;

    public int frameOfLast = 1;
    public int frameOfNotLast = 1;

    public ViewSpectrumBarBtnSingle(Actor actor, DisplayObject visual) :base(actor, visual) {
        this.animView = new FlashAnimationView (visualMc);
        this.animView.setAnim(ModelFlashAnimationEnum.FX_SPECTRUM_MAINMENU);

        this.animView.anim.alpha = 1;
        this.animView.anim.visible = true;
        this.modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_MAINMENU;
    }

    public override void destroy() {
        base.destroy();
        this.animView.destroy();
        // The fade logic exists only after fadeOut, so it is removed from the actor only in that
        // case.
        if (this.logicAlphaOnOff != null) this.logicAlphaOnOff.destroyAndRemoveFromActor();
    }

    public override void update() {
        base.update();
        animView.update();
    }

    public void hide() {
        // After destroy, hide and show do nothing.
        if (destroyed) return;
        animView.anim.visible = false;
    }

    public void show() {
        if (destroyed) return;
        if (animView.anim.visible) return;
        animView.anim.visible = true;
    }

    public override void refresh() {
        base.refresh();
        // Moves to frame 2 before setAnim; refreshChild then picks the final frame, so a bar
        // always ends on frameOfLast or frameOfNotLast.
        animView.gotoAndStop(2);
        animView.setAnim(modelAnim);
        refreshChild();
    }

    void refreshChild() {

        if (isLast) {
            animView.gotoAndStop(frameOfLast);
        } else {
            animView.gotoAndStop(frameOfNotLast);
        }
    }

    public LogicAlphaOnOff fadeOut(float speed) {
        this.logicAlphaOnOff = new LogicAlphaOnOff(animView.anim);
        actor.addComponent(logicAlphaOnOff);

        logicAlphaOnOff.isOn = false;
        logicAlphaOnOff.autoSetVisible = false;
        logicAlphaOnOff.start();
        // Alpha is set to 1 after start, so the fade begins fully visible. callbackOnReach
        // destroys the bar, and the owner's refreshBars then skips it.
        logicAlphaOnOff.visual.alpha = 1f;
        logicAlphaOnOff.easeSpeed = speed;
        logicAlphaOnOff.callbackOnReach = new Callback(this.destroy);
        return logicAlphaOnOff;
    }

    private MovieClip getChild() {

        DisplayObject firstChild = ((DisplayObjectContainer)this.animView.anim).getChildAt(0);
        return firstChild as MovieClip;
    }

    private DisplayObject getChildChild() {
        MovieClip mc = getChild();
        // Returns null when the animation's first child is not a MovieClip.
        if (mc == null) {
            return null;
        }
        return ((DisplayObjectContainer)mc).getChildAt(0);
    }

    public void blink() {
        EffectFadeOut.addToActor(actor, 30, 16777215);
    }

}
