/*
 * Plays the transition out of the main menu. It stops the menu music, plays a stinger and a loud
 * OK sound, centres itself at 640, 360 and shows the mode text in its header. After 1700 ms it
 * opens the beat-select screen, which receives callbackEnd. When that screen punches, the
 * background is hidden and both the main menu and this transition are destroyed.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using UnityEngine;

class UI_MainMenu_Transition : UIBase {

    public Callback callbackEnd;

    UI_MainMenuBase mainMenu;
    /// <summary>
    /// Only used to set the header text, which the constructor does from pMode.
    /// </summary>
    public string mode = string.Empty;

    public UI_MainMenu_Transition(UI_MainMenuBase pMainMenu, Callback pEnd, string pMode) : base(ModelFlashAnimationEnum.UI_MAINMENU_TRANSITION) {
        mainMenu        = pMainMenu;
        this.callbackEnd        = pEnd;
        this.mode       = pMode;
        renderComponent.animView.isLooping = false;
        px = 640;
        py = 360;
        
        LogicMap_Music.destroyMusic();
        JukeBox.playSound(ModelSoundEnum.SFX_INTRO_STINGER);
        ModelSoundEnum.playUIOkSoundLoud();
        CallbackTimerEffect.addWaitCallFctToActor(this, onBeat, 1700, true);
        txt.text = pMode;
        refresh();
    }

    private void onBeat() {
        // callbackEnd is handed on to the beat-select screen, and this class does not call it.
        UI_SelectYourBeat ui = UI_SelectYourBeat.createDynamic(callbackEnd, TextFactory.AUTO_LETSGO_0.getText());
        ui.callbackOnPunch = new Callback(onPunch);
        // Sound is turned off on the beat-select screen, since this transition already played the
        // stinger and OK sound.
        ui.autoPlaySound = false;

    }

    private void onPunch() {
        UI_Background.hide();
        // The main menu is destroyed here, at the punch, not when the transition starts.
        mainMenu.destroy();
        destroy();
    }

    public MovieClip headerMc {
        get {
            return (MovieClip)visual.getChildByName("headerMc");
        }
    }

    public TextField txt {
        get {
            return (TextField)headerMc.getChildByName("txt");
        }
    }
}
