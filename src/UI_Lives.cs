/*
 * Plays the lives indicator centred on screen. Playback starts at the 200-frame block for the
 * given count and ends at that block's last frame, where the goto logic's callback destroys the
 * UI. For example, numLives 2 gives case 3, which plays from frame 401 to 600.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_Lives : UIBase
{
	public LogicGotoFrame logicGoto;

	public UI_Lives(int numLives)
		: base(ModelFlashAnimationEnum.UI_LIVES_ANIM)
	{
		logicGoto = new LogicGotoFrame(77, visual);
		addComponent(logicGoto);
		renderComponent.animView.stop();
		px = ResolutionManager.getGameWidth() * 0.5f;
		py = ResolutionManager.getGameHeight() * 0.5f;
		switch (numLives + 1)
		{
		case 5:
			visual.gotoAndPlay(1);
			logicGoto.frame = 200;
			break;
		case 4:
			visual.gotoAndPlay(201);
			logicGoto.frame = 400;
			break;
		case 3:
			visual.gotoAndPlay(401);
			logicGoto.frame = 600;
			break;
		case 2:
			visual.gotoAndPlay(601);
			logicGoto.frame = 800;
			break;
		case 1:
			visual.gotoAndPlay(801);
			logicGoto.frame = visual.totalFrames;
			break;
		}
		logicGoto.callbackOnReach = new Callback(destroy);
		refresh();
	}

	public void playTickAnim()
	{
		// Replays the last 110 frames of the current block, for example 490 to 600 when the target
		// is 600.
		visual.gotoAndPlay(logicGoto.frame - 110);
	}

	private void tick()
	{
	}
}
