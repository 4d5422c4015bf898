/*
 * The popup plays a sound when created, and when its animation ends it calls callbackOnEnd if set,
 * then destroys itself.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class UI_PopupPartyLevelUp : UIBase {

	public Callback callbackOnEnd;

	public UI_PopupPartyLevelUp() : base(ModelFlashAnimationEnum.UI_PARTYLVLUP){
		renderComponent.animView.addEndCallback (new Callback (onEnd));
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_PARADISE_SUN_APPEAR);
	}
		

	private void onEnd() {
		if (callbackOnEnd != null) {
			callbackOnEnd.call ();
		}
		destroy ();
	}

}
