/*
 * Shows the end-of-demo screen over the background and sends players back to the main menu intro.
 * A first Ok or Back jumps the animation to its idle frame, and a press there starts a fade,
 * disables input and disconnects all four players. After the fade, the screen is destroyed and the
 * intro loads. Promo builds also return after inactivity, and whenever the promo AI is on, they
 * return as soon as input is enabled.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_EndDemo : UIOpenClose
{
    private LogicInactivity logicInactive;

    public UI_EndDemo()
        : base(ModelFlashAnimationEnum.UI_ENDDEMO_ANIM, 300, 310)
    {
        new ViewButtonTuto(this, menuBtn);
        UI_Background.show();
        checkToAddInativity();
        refresh();
        EffectFlashColor.create(0u, 60);
    }

    private void checkToAddInativity()
    {
        if (VersionInfo.isPromoVersionType())
        {
            // The inactivity component is marked destroyOnCall, and its callback takes the same
            // return path as a skip.
            logicInactive = (addComponent(new LogicInactivity(new Callback(fadeToDemo))) as LogicInactivity);
            logicInactive.destroyOnCall = true;
        }
    }

    public override void destroy()
    {
        base.destroy();
        // Global game speed is reset to 1 when this screen goes away.
        GameSpeed.speed = 1f;
    }

    private void fadeToDemo()
    {
        backToMenuOrGame();
    }

    public override void update()
    {
        base.update();
        checkForSkip();
        if (isListeningToInput && VersionInfo.promoAI)
        {
            backToMenuOrGame();
        }
    }

    private void checkForSkip()
    {
        if (isListeningToInput && inputSkip())
        {
            if (!isOnIdleFrame())
            {
                skipToIdle();
            }
            else
            {
                backToMenuOrGame();
            }
        }
    }

    private void skipToIdle()
    {
        renderComponent.animView.gotoAndStop(idleFrame);
    }

    private void backToMenuOrGame()
    {
        // Input is turned off on the first pass, so later skips, inactivity or promo AI checks
        // cannot start a second fade.
        if (isListeningToInput)
        {
            EffectFlashColorFadeIn.create(0u, 60, new Callback(onAfterFade));
            enableInput(b: false);
            DisconnectAllPlayers();
        }
    }

    private void DisconnectAllPlayers()
    {
        PlayerManager.instance.disconnectPlayer(ModelPlayerEnum.PLAYER_1);
        PlayerManager.instance.disconnectPlayer(ModelPlayerEnum.PLAYER_2);
        PlayerManager.instance.disconnectPlayer(ModelPlayerEnum.PLAYER_3);
        PlayerManager.instance.disconnectPlayer(ModelPlayerEnum.PLAYER_4);
    }

    private void onAfterFade()
    {
        destroy();
        UI_MainMenu_Intro.loadAndCreateIntro();
        EffectFlashColor effectFlashColor = EffectFlashColor.create(0u, 60);
        effectFlashColor.start();
    }

    private bool inputSkip()
    {
        if (InputManager.inputOk())
        {
            return true;
        }

        if (InputManager.inputBack())
        {
            return true;
        }

        return false;
    }

    public MovieClip menuBtn => visual.getChildByName("menuBtn") as MovieClip;
}
