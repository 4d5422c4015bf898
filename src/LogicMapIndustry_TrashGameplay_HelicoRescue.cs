/*
 * Plays the rescue helicopter clip once from frame 1, which is hidden; reset stops it back on that
 * hidden frame.
 */
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_HelicoRescue : ActorComponent {
	public MovieClip visual;

	public LogicGotoFrame logicGoto;

	public LogicMapIndustry_TrashGameplay_HelicoRescue(MovieClip anim) {
		visual = anim;
		logicGoto = new LogicGotoFrame(1, visual);
		logicGoto.invisibleOnFirstFrame = true;
	}

	public override void start () {
		base.start();
		actor.addComponent(logicGoto);
	}

	public void startAnim() {
		logicGoto.setFrameToLast();
		logicGoto.visualMc.gotoAndPlay(1);
	}

	public void reset() {
		logicGoto.frame = 1;
		logicGoto.visualMc.gotoAndStop(1);
	}


}
