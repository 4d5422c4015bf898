/*
 * Open-close waiting screen that idles on frame 45 and closes from frame 55.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Vote_Wait : UIOpenClose {
	public UI_Vote_Wait() : base(ModelFlashAnimationEnum.UI_VOTE_WAIT_ANIM,45,55){

	}
}
