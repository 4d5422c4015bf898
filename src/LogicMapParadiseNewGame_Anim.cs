/*
 * Plays the map's intro: a LogicGotoFrame steps the appear clip from frame 1 to its last frame
 * while a camera follows its camFollowMc child. The constructor parks the clip on frame 1,
 * disables navigation and hides the hero. startAnim attaches the frame driver and registers the
 * map's onEndAnim for when the last frame is reached, while skipToEnd jumps straight there. A
 * warp-zone effect view is also built on the warpZoneMc child.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadiseNewGame_Anim : ActorComponent {
	private LogicMapParadiseNewGame logicMapParadiseNewGame;
	private LogicCamFollowMovieClip logicCam;
	private LogicGotoFrame logicGotoFrame;
	private MovieClip visual;
    public FlashAnimationView warpAnim;

	public LogicMapParadiseNewGame_Anim(LogicMapParadiseNewGame pLogicMapParadiseNewGame, MovieClip pVisual){
		visual = pVisual;
		logicMapParadiseNewGame = pLogicMapParadiseNewGame;
		logicGotoFrame = new LogicGotoFrame(1, visual);
		logicGotoFrame.visualMc.gotoAndStop(1);
		logicCam = new LogicCamFollowMovieClip(camFollowMc);
		logicMapParadiseNewGame.logicNavigateInMap.enabled = false;
		logicMapParadiseNewGame.actorMapLogic.heroCursor.heroRenderer.Show(false);

        this.warpAnim = new FlashAnimationView(this.warpZoneMc);
        this.warpAnim.setAnim(ModelFlashAnimationEnum.FX_WARP_ZONE);
        // The warp effect is drawn faint (alpha 0.1), at three-quarter scale and tinted with a
        // fixed colour.
        warpAnim.anim.alpha = 0.1f;
        this.warpAnim.setScale(0.75f);
        warpAnim.anim.setColorUnity(0xFF2071);
    }

    public override void start() {
		base.start();
		logicMapParadiseNewGame.actor.addComponent(logicCam);
	}

	internal void skipToEnd(){
		// Jumps with quickGoto without adding logicGotoFrame to the actor; callbackOnReach is not
		// set on this path.
		this.logicGotoFrame.frame = this.logicGotoFrame.visualMc.totalFrames;
		this.logicGotoFrame.quickGoto();
	}

    public override void destroy() {
        base.destroy();
        warpAnim.destroy();
    }

    public void startAnim(){
		logicMapParadiseNewGame.actor.addComponent(logicGotoFrame);
		logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;
		logicGotoFrame.callbackOnReach = new Callback(onEndAnim);
	}

	override public void update() {
		base.update();
		// Until the clip reaches its last frame, navigation is forced off every update, overriding
		// anything that enables it meanwhile.
		if (!logicGotoFrame.isOnLastFrame()){
			logicMapParadiseNewGame.logicNavigateInMap.enabled = false;
		}
	}

	private void onEndAnim(){
		logicMapParadiseNewGame.onEndAnim();
	}

	public MovieClip camFollowMc{
		get{
			return visual.getChildByName("camFollowMc") as MovieClip;
		}
	}

    public MovieClip warpZoneMc {
        get {
            return visual.getChildByName("warpZoneMc") as MovieClip;
        }
    }

}
