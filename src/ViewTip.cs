/*
 * Shows one loading tip inside a Flash animation. The constructor parks the animation on frame 1
 * and adds a LogicGotoFrame that plays it toward frame 20, while a time-based timer tracks how
 * long the tip stays. Each update advances that timer, and when it completes, close plays the clip
 * to its last frame and removes the view there. wait reloads the timer and schedules the caller's
 * callback near the animation's end.
 */
using UnityEngine;

class ViewTip : ViewBase
{
    FlashAnimationView animView;
    public LogicGotoFrame logicGoto;
    public SimpleTimerTimeBased timer;
    public ModelTip modelTip = ModelTipEnum.NULL;
    ViewButtonTuto viewBtn;
    public ViewTip(Actor pActor, MovieClip pVisual) : base(pActor, pVisual)
    {
        animView = new FlashAnimationView(pVisual);
        animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LOADING_TIPS);
        animView.gotoAndStop(1);
        logicGoto = new LogicGotoFrame(20, animView.anim);
        actor.addComponent(logicGoto);

        timer = new SimpleTimerTimeBased();
        // modelTip still holds the NULL tip at this point, so the first wait time comes from it;
        // wait reloads the time after a real tip is assigned.
        timer.waitMaxInMs = modelTip.getTimeToWait();
        timer.reset();
        viewBtn = new ViewButtonTuto(actor, okMc);

        refresh();
    }

    public override void destroy()
    {
        base.destroy();
        animView.destroy();
        viewBtn.destroyAndRemoveFromActor();
        logicGoto.destroyAndRemoveFromActor();
    }

    public void close()
    {
        timer.enabled = false;
        logicGoto.setFrameToLast();
        // Removal waits until the exit animation reaches its last frame.
        logicGoto.callbackOnReach = new Callback(destroyAndRemoveFromActor);
    }


    internal void wait(Callback callback)
    {
        timer.waitMaxInMs = modelTip.getTimeToWait();
        // For a 60-frame animation, the callback fires once the animation reaches frame 55 or
        // later.
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, callback, animView.anim.totalFrames - 5, animView.anim);
        timer.reset();
    }

    public override void refresh()
    {
        base.refresh();
        tipTxt.text = modelTip.getText();
        lrMc.visible = modelTip.hasToShowBtn();
        okMc.visible = modelTip.hasToShowBtn();
        updateXOfBtn();
        // lrMc ends up hidden whatever hasToShowBtn returns; only okMc follows it.
        lrMc.visible = false;
    }

    private void updateXOfBtn()
    {
        if (tipTxt == null)
            return;
        if (tipTxt.tmp == null)
            return;
        // With the text at x 100 and a preferred width of 200, okMc moves to 315 and lrMc to 325.
        float xTotal = tipTxt.x + tipTxt.tmp.preferredWidth;
        lrMc.x = xTotal + 25;
        okMc.x = xTotal + 15;
    }

    public override void update()
    {
        base.update();
        checkTimer();
        updateXOfBtn();
    }

    
    private void checkTimer()
    {
        if (timer.enabled == false)
            return;

        timer.update();
        if (timer.isCompleted())
        {
            close();
            timer.enabled = false;
        }
    }

    public MovieClip txtMc
    {
        get { return (MovieClip)animView.anim.getChildByName("txtMc"); }

    }

    public TextField tipTxt
    {
        get { return (TextField)txtMc.getChildByName("tipTxt"); }
    }

    public MovieClip lrMc
    {
        get { return (MovieClip)txtMc.getChildByName("lrMc"); }
    }


    public MovieClip okMc
    {
        get { return (MovieClip)txtMc.getChildByName("okMc"); }
    }
}
