/*
 * Main menu hint that adds a button hint for each button clip it finds. When a PlayerView clip
 * exists, it also adds an experience view and the name for player 1. refresh sets this view's own
 * clip to the keyboard-or-controller frame.
 */
using flash.display;
using flash.text;
public class ViewButtonTutoMainMenu:ViewBase{
	public ViewButtonTutoMainMenu(Actor pActor,DisplayObject pVisual) : base(pActor,pVisual){
		// The options and progress clips are optional; the OK and back clips are required, since
		// their getters are used without a null check.
		if (optionsMc != null)new ViewButtonTuto (pActor, optionsMc);
		if (progressMc != null)new ViewButtonTuto (pActor, progressMc);
		new ViewButtonTuto (pActor, okMc);
		new ViewButtonTuto (pActor, backMc);
		var customizeFX = customizeMc;
		if(customizeFX != null){
			new ViewButtonTuto (pActor, customizeIconMc);
			// The customize icon gets a hint view but starts hidden.
			customizeIconMc.visible = false;
		}
		var playerViewFX = PlayerView;
		if (playerViewFX != null) {
			var player = PlayerManager.instance.getFromModel (ModelPlayerEnum.PLAYER_1);
			new PlayerExpView (pActor, playerViewFX, player, null, null);
			// The name text field is looked up on the root visual, not inside PlayerView.
			playerNameTxt.text = player.playerName;
		}
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		visualMc.gotoAndStop (InputManager.getFrameOfIsKeyboardOrController());
	}

	#region VISUAL_GETTERS
	public MovieClip optionsMc=> (MovieClip)visual.getChildByName("optionsMc");
	public MovieClip backMc=> (MovieClip)visual.getChildByName("backMc");
	public MovieClip okMc=> (MovieClip)visual.getChildByName("okMc");
	public MovieClip progressMc=> (MovieClip)visual.getChildByName("progressMc");
	public MovieClip customizeMc=> (MovieClip)visual.getChildByName("customizeMc");
	public MovieClip customizeIconMc=> (MovieClip)customizeMc.getChildByName("iconMc");
	public MovieClip PlayerView=> (MovieClip)visual.getChildByName("PlayerView");
	public TextField playerNameTxt => (TextField)visual.getChildByName("playerNameTxt");
	#endregion
}
