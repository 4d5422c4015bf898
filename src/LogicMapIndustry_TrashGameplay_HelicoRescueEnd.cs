/*
 * Plays the closing rescue animation, with sounds at set frames and a camera that follows a child
 * clip. startAnim plays the clip, enables the camera follow and registers frame callbacks; frame
 * 230 calls callbackOnHug and reaching the last frame calls onEndAnim, which stops the follow and
 * calls callbackOnEndAnim. Both callbacks are optional and checked for null.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_HelicoRescueEnd : ActorComponent {
	public MovieClip visual;

	public LogicGotoFrame logicGoto;

	public LogicCamFollowMovieClip logicCam;

	public Callback callbackOnEndAnim;

	internal Callback callbackOnHug;

	public MovieClip camFollowMc {
		get { return (MovieClip)visual.getChildByName("camFollowMc"); }
	}

	public LogicMapIndustry_TrashGameplay_HelicoRescueEnd(MovieClip anim) {
		visual = anim;
		logicGoto = new LogicGotoFrame(1, visual);
		logicGoto.invisibleOnFirstFrame = true;
		// Hidden on the first and last frames, so the helicopter only shows while the animation
		// runs.
		logicGoto.invisibleOnLastFrame = true;
		logicCam = new LogicCamFollowMovieClip(camFollowMc);
		// Follow stays off until startAnim so the camera is not pulled before the ending.
		logicCam.enabled = false;
	}

	public override void start () {
		base.start();
		actor.addComponent(logicGoto);
		actor.addComponent(logicCam);
	}

	public void startAnim() {
		logicGoto.setFrameToLast();
		logicGoto.visualMc.gotoAndPlay(1);
		// Reaching the target frame ends the camera follow and hands control back through
		// callbackOnEndAnim.
		logicGoto.callbackOnReach = new Callback(onEndAnim);
		LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICO_RESCUE_PLAYER, 6, logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2, 42, logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART2_HUG, 75, logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART2_HUG2, 203, logicGoto.visualMc);
		// The hug callback fires at frame 230, before the end of the clip.
		LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(onHug), 230, logicGoto.visualMc);
		logicCam.enabled = true;
	}

	private void onHug() {
		if (callbackOnHug != null) {
			callbackOnHug.call();
		}
	}

	public void onEndAnim() {
		logicCam.enabled = false;
		if (callbackOnEndAnim != null) {
			callbackOnEndAnim.call();
		}
	}

	public void reset() {
		logicGoto.frame = 1;
		logicGoto.visualMc.gotoAndStop(1);
		logicCam.enabled = false;
	}


}
