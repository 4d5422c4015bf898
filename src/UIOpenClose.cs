/*
 * A screen whose animation opens, stops on idleFrame and plays a closing segment from
 * closeStartFrame. Once the animation has looped at least once, update runs callbackOnClose and
 * destroys the screen.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UIOpenClose: UIBase{
	public int idleFrame;
	public int closeStartFrame;
	public Callback callbackOnClose;

	public UIOpenClose(ModelFlashAnimation visualId,int pIdleFrame = 30, int pCloseStartFrame = 35):base(visualId){
		// onIdle runs each time playback reaches pIdleFrame and freezes the clip there (frame 30
		// by default).
		renderComponent.animView.addCallbackOnFrameRepeat (new Callback(onIdle),pIdleFrame);
		idleFrame = pIdleFrame;
		closeStartFrame = pCloseStartFrame;
	}

	protected virtual void onIdle () {
		renderComponent.animView.gotoAndStop (idleFrame);
		renderComponent.animView.isPlaying = false;
	}

	public virtual void close () {
		// Input is disabled first, so no click lands during the closing animation.
		enableInput (false);
		renderComponent.animView.gotoAndPlay (closeStartFrame);
	}

	public void closeWithCallbackOnEnd (Callback callback) {
		close ();
		if(callback!=null)renderComponent.animView.addEndCallback (callback);
	}

	public override void update () {
		base.update ();
		checkOnLastFrame ();
	}

	public void checkOnLastFrame () {
		if (renderComponent.animView.loops >= 1) {
			if (callbackOnClose != null)callbackOnClose.call ();
			destroy ();
		}
	}

	public bool isOnIdleFrame () {
		return renderComponent.animView.getCurrentFrame() == idleFrame;
	}
}
