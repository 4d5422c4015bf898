/*
 * Opens a quit popup when pause is pressed in a multiplayer level and freezes hero control while
 * it is shown. Yes fades to black and leaves to the main menu; cancel just closes the popup. Both
 * release hero control.
 */
using UnityEngine;

/*************************
 * This is the multiplayer version of the LogicUIPause
 */
public class LogicUIMultiplayerPause : ActorComponent
{
    public ActorMultiplayerLevelLogic actorMultiplayer;
    private UI_PopUpNew m_QuitPopup;

    public LogicUIMultiplayerPause(ActorMultiplayerLevelLogic pActorMultiplayer)
    {
        actorMultiplayer = pActorMultiplayer;
    }

    public override void update()
    {
        base.update();
        if (inputPause() && canPause())
        {
            pause();
        }
    }

    private void pause()
    {
        m_QuitPopup = UI_PopUpNew.createQuitMultiplayer(new Callback(onYes), new Callback(onCancel), true);
        HeroControl.PAUSE_CONTROL = true;
    }

    private void onYes()
    {        
        m_QuitPopup = null;
        EffectFlashColorFadeIn eff = EffectFlashColorFadeIn.create(0x0, 30, new Callback(toTitleScreen));
        // The fade ignores game speed, so it runs at normal pace.
        eff.relativeToGameSpeed = false;        
        HeroControl.PAUSE_CONTROL = false;
    }

    private void onCancel()
    {
        m_QuitPopup = null;
        HeroControl.PAUSE_CONTROL = false;
    }


    /// <summary>
    /// Lets other code close the popup; it does nothing when none is shown.
    /// </summary>
    public void HideQuitPopup()
    {
        if (m_QuitPopup != null)
        {
            m_QuitPopup.close();
            m_QuitPopup = null;
        }
    }

    public bool IsQuitPopupDisplayed
    {
        get { return m_QuitPopup != null; }
    }

    bool canPause()
    {
        if(actorMultiplayer.logicPlayers.isAllHeroDead()) return false;
        // Any open UI_PopUpNew blocks pausing, so a second quit popup cannot stack on the first.
        if (UIBase.manager.hasInstanceOf(typeof (UI_PopUpNew)))return false;
        return true;
    }

    void toTitleScreen()
    {
        actorMultiplayer.LeaveToMainMenu();
    }

    bool inputPause()
    {
        return InputManager.inputPause();
    }

}
