/*
 * Shows the autosave notice. It flashes in, lets LogicGotoFrame run the clip up to frame 59, and
 * only then accepts input. A button press at that frame sends the clip on to its last frame and
 * fades out over 60 frames, after which the intro is loaded and the splash destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_AutoSaveSplash : UIBase
{
    private LogicGotoFrame logicGoto;
    private ViewButtonTuto buttonTuto;

    public UI_AutoSaveSplash()
        : base(ModelFlashAnimationEnum.UI_AUTOSAVESPLASH_ANIM)
    {
        EffectFlashColor.create(0U, 60);
        logicGoto = new LogicGotoFrame(59, visual);
        logicGoto.callbackOnReach = new Callback(OnIdleState);
        addComponent(logicGoto);
        renderComponent.animView.stop();
        buttonTuto = new ViewButtonTuto(this, buttonTutoMc);
        // Input stays off until frame 59 is reached and OnIdleState turns it on.
        isListeningToInput = false;
    }

    public override void destroy()
    {
        base.destroy();
        buttonTuto = null;
        logicGoto = null;
    }

    private void OnIdleState()
    {
        isListeningToInput = true;
    }

    public override void update()
    {
        base.update();
        if (isListeningToInput && logicGoto.isOnFrame() && InputManager.IsAnyButtonDown())
        {
            // Input goes off at once so later presses during the fade cannot start a second exit.
            isListeningToInput = false;
            GotoOut();
        }
    }

    private void GotoOut()
    {
        // Retargets the same frame logic to the last frame so the clip plays on to its end.
        logicGoto.frame = visual.totalFrames;
        EffectFlashColorFadeIn.create(0U, 60, new Callback(OnFadeOut));
    }

    private void OnFadeOut()
    {
        UI_MainMenu_Intro.loadAndCreateIntro();
        destroy();
    }

    public MovieClip buttonTutoMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("buttonTutoMc");
        }
    }
}
