/*
 * Vote tutorial screen that plays its animation once, destroys itself at the end and then calls
 * callbackOnEnd.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_VoteTuto:UIBase{
	public Callback callbackOnEnd;
	public UI_VoteTuto():base(ModelFlashAnimationEnum.UI_VOTE_SONG_TUTO_ANIM){
		renderComponent.animView.addEndCallback (new Callback(onEnd));
	}

	void onEnd () {
		destroy ();
		if (callbackOnEnd != null)callbackOnEnd.call ();
	}

	public override void destroy () {
		base.destroy ();
	}
}
