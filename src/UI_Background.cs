/*
 * Keeps one shared background screen through the static instance. show builds it only when none
 * exists, hide closes it and clears the reference, and dance pulses it when present. It is placed
 * in the container below the UI and opens and closes through UIOpenClose.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Background : UIOpenClose
{
    public LogicChangeColor logicColor;
    /// <summary>
    /// Set by show and cleared by hide and destroy; dance, show and hide check it first.
    /// </summary>
    public static UI_Background instance = null;
    public static bool isRedBack;

    public UI_Background()
        : base(ModelFlashAnimationEnum.UI_BACKGROUND, 15, 30)
    {
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_BELOW);
        renderComponent.animView.isLooping = false;
        px = 640f;
        py = 360f;
        logicColor = addComponent(new LogicChangeColor(visual)) as LogicChangeColor;
        refresh();
    }

    public override void destroy()
    {
        base.destroy();
        instance = null;
    }

    internal static void flashColor()
    {
        // Flashes the stage colour of a randomly picked background for 10 frames.
        uint stageColor = ModelBackGroundEnum.pickRandom().stageColor;
        EffectFlashColor.create2(stageColor, 10, 0.25f);
    }

    public override void refresh()
    {
        base.refresh();
    }

    public static void dance()
    {
        if (instance == null)
            return;
        // Scales the background to 1.1 and lets it ease back to 1, giving a pulse.
        EffectScaleBackTo1.addToActor(instance, 1.1f, 1.1f);
    }

    public static void show()
    {
        if (instance != null)
            return;
        instance = new UI_Background();
    }

    public static void hide()
    {
        if (instance == null)
            return;
        // The reference is cleared right after close, so show can build a new background while the
        // old one is still closing.
        instance.close();
        instance = null;
    }

    public MovieClip backMc
    {
        get
        {
            return visual.getChildByName("backMc") as MovieClip;
        }
    }

    public MovieClip foreMc
    {
        get
        {
            return visual.getChildByName("foreMc") as MovieClip;
        }
    }
}
