/*
 * Plays the conveyor animation and scrolls its two rail clips at a speed tied to the trash scroll.
 * Both rails are held at frame 1 with speed 0 until startRolling, stop sets them back to 0, and
 * setSpeed scales them from the gameplay's base speed.
 */
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_Convoyeur : ActorComponent {
	public LogicGotoFrame logicGotoConvoyeur;

	private LogicMapIndustry_Part2_TrashGameplay logicGamePlay;

	private MovieClip visual;

	private LogicGotoFrame logicGotoFrame;

	private LogicMovieClipSpeedModifier rail0;

	private LogicMovieClipSpeedModifier rail1;

	public MovieClip rail0Mc {
		get { return (MovieClip)visual.getChildByName("rail0Mc"); }
	}

	public MovieClip rail1Mc {
		get { return (MovieClip)visual.getChildByName("rail1Mc"); }
	}

	public LogicMapIndustry_TrashGameplay_Convoyeur(LogicMapIndustry_Part2_TrashGameplay logicMapIndustry_Part2_TrashGameplay, MovieClip trailConvoyeurMc) {
		logicGamePlay = logicMapIndustry_Part2_TrashGameplay;
		visual = trailConvoyeurMc;
		logicGotoFrame = new LogicGotoFrame(1, visual);
		rail0 = new LogicMovieClipSpeedModifier(rail0Mc);
		rail1 = new LogicMovieClipSpeedModifier(rail1Mc);
		// Speed 0 keeps the rails still, since the speed modifier only advances the frame by this
		// amount each update.
		rail0.currentPlaySpeed = 0.0F;
		rail1.currentPlaySpeed = 0.0F;
		rail0Mc.gotoAndStop(1);
		rail1Mc.gotoAndStop(1);
	}

	public override void start () {
		base.start();
		actor.addComponent(logicGotoFrame);
		actor.addComponent(rail0);
		actor.addComponent(rail1);
	}

	public void stop() {
		rail0.currentPlaySpeed = 0.0F;
		rail1.currentPlaySpeed = 0.0F;
	}

	public void startRolling() {
		// Sets the goto target to the last frame and restarts the clip from frame 1 so the
		// conveyor animation plays through.
		logicGotoFrame.setFrameToLast();
		logicGotoFrame.visualMc.gotoAndPlay(1);
		rail0.currentPlaySpeed = 1.0F;
		rail1.currentPlaySpeed = 1.0F;
	}

	internal void setSpeed(float newGameSpeed) {
		// Rails run at SPEED_NORMAL over 6.4, e.g. a base of 5.5 at factor 1 gives about 0.86
		// frames per update.
		rail0.currentPlaySpeed = newGameSpeed * (logicGamePlay.SPEED_NORMAL / 6.4F);
		rail1.currentPlaySpeed = newGameSpeed * (logicGamePlay.SPEED_NORMAL / 6.4F);
	}


}
