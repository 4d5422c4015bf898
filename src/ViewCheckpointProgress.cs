/*
 * Draws a song progress bar, with a cursor that follows the music position and one marker per
 * checkpoint of the song. update turns the music position, minus musicPositionOffset, into a
 * fraction of the song end, minus the same offset. refresh clamps that fraction, places the cursor
 * and rebuilds the markers. startAnim plays the intro clip toward its last frame, and a one-off
 * callback on frame 108 fades in the checkpoint layer; animOutro sends the clip back to frame 1.
 * Markers are pooled in views, reused by index, and surplus ones are destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class ViewCheckpointProgress : ViewBase {
	VectorFlash<ViewBase> views = new VectorFlash<ViewBase>();
	private System.Collections.Generic.List<MetaSpawn> checkPoint = new System.Collections.Generic.List<MetaSpawn>();
	public float prct;
	LogicGotoFrame logicGoto;
	LogicCallbackOnFrame logicCallback;
	ActorNormalLevelLogic actorNormal;
	LogicAlphaOnOff logicAlpha;
	LogicAlphaOnOff logicAlphaCheckpoints;

	public float musicPositionOffset;

	/// <summary>
	/// Bar length in pixels; prctToX maps 0..1 onto 13..531.
	/// </summary>
	public int width = 518;

	public ViewCheckpointProgress(UIBase pScreen, DisplayObject pVisual, ActorNormalLevelLogic pActorNormal) : base(pScreen, pVisual) {
		actorNormal = pActorNormal;

		// The checkpoint layer starts hidden at alpha 0 until the frame callback or quickGotoEnd
		// reveals it.
		progressCheckPointMc.visible = false;
		logicGoto = new LogicGotoFrame(1, progressIntroMc);
		screen.addComponent(logicGoto);

		logicAlpha = new LogicAlphaOnOff(visualMc);
		logicAlpha.isOn = true;
		logicAlpha.easeSpeed = 0.05f;
		screen.addComponent(logicAlpha);

		logicAlphaCheckpoints = new LogicAlphaOnOff(progressCheckPointMc);
		logicAlphaCheckpoints.isOn = false;
		logicAlphaCheckpoints.easeSpeed = 0.05f;
		progressCheckPointMc.alpha = 0;
		screen.addComponent(logicAlphaCheckpoints);
	}

	/// <summary>
	/// Skips the intro by jumping to the last frame and making the checkpoint layer visible; its
	/// fade is still governed by logicAlphaCheckpoints.
	/// </summary>
	public void quickGotoEnd() {
		logicGoto.frame = progressIntroMc.totalFrames;
		logicGoto.quickGoto();
		progressCheckPointMc.visible = true;
	}

	public DisplayObject cursorSquareMc {
		get {
			return progressCheckPointMc.getChildByName("cursorSquareMc");
		}
	}
	public MovieClip progressIntroMc {
		get {
			return (MovieClip)visual.getChildByName("progressIntroMc");
		}
	}
	public MovieClip progressCheckPointMc {
		get {
			return visual.getChildByName("progressCheckPointMc") as MovieClip;
		}
	}

	public override void refresh() {
		base.refresh();
		if (actorNormal.metaSong == null) {
			return;
		}
		if (actorNormal.music == null) {
			return;
		}

		// Example: a prct of 1.2 clamps to 1, putting the cursor at x = 531.
		prct = MathFlash.min(prct, 1);
		prct = MathFlash.max(prct, 0);
		cursorSquareMc.x = prctToX(prct);

		if (actorNormal.metaSong != null) {
			checkPoint = actorNormal.metaSong.getAllCheckPoint();
			refreshViews();
		}
	}

	public override void update() {
		base.update();
		if (actorNormal.metaSong == null) {
			return;
		}
		if (actorNormal.music == null) {
			return;
		}

		// Example: position 30, offset 10 and song end 110 give pt 20, end 100 and prct 0.2, so
		// the cursor sits at about x 116.6; a negative pt becomes 0, and end is floored at 1 to
		// avoid a zero or negative divisor.
		float pt = actorNormal.music.sfxViewDynamic.position - musicPositionOffset;
		float end = actorNormal.metaSong.getEndOfSong() - musicPositionOffset;
		if (pt <= 0) {
			pt = 0;
		}

		if (end <= 1) {
			end = 1;
		}

		prct = pt / end;

		refresh();
	}

	public void destroyAllChildren() {
		while (views.Length > 0) {
			ViewBase v = views.pop();
			Utils.LazyRemoveFromParent(v.visual);
			v.destroyAndRemoveFromActor();
		}
	}

	public override void destroy() {
		base.destroy();
		destroyAllChildren();
	}

	public void refreshViews() {
		// Stops at Count - 1, so the last checkpoint gets no marker; marker positions divide by
		// the full song end without the offset the cursor uses.
		for (int i = 0; i < checkPoint.Count - 1; i++) {
			MetaSpawn metaSpawn = checkPoint[i];
			float pt = metaSpawn.getTimeline().time() / actorNormal.metaSong.getEndOfSong();

			ViewBase v = createViewIfNew(i);
			v.visual.x = prctToX(pt);
			v.visual.y = 12.4f;
			v.refresh();
		}

		destroyUnusedViews();
	}
	void destroyUnusedViews() {
		// Trims the pool to Count - 1 markers, matching the loop above: with 4 checkpoints, 3
		// remain, and an empty checkpoint list destroys them all.
		while (views.Length > 0 && views.Length >= checkPoint.Count) {
			ViewBase v = views.pop();
			Utils.LazyRemoveFromParent(v.visual);
			v.destroyAndRemoveFromActor();
		}
	}
	/// <summary>
	/// The loop visits indexes in ascending order, so a missing index always equals views.Length
	/// and the new marker lands at that index.
	/// </summary>
	private ViewBase createViewIfNew(int i) {
		ViewBase v;
		if (i >= views.Length) {
			FlashAnimation flash = ModelFlashAnimationEnum.FX_CHECKPOINTINUI_ANIM.createFlashInstance();
			progressCheckPointMc.addChild(flash);
			v = new ViewBase(screen, flash);
			views.push(v);
		} else {
			v = views[i];
		}
		return v;
	}

	public void startAnim() {
		// The clip resets to frame 1 and logicGoto then plays it toward the last frame, while the
		// whole bar fades in from alpha 0.
		logicGoto.frame = progressIntroMc.totalFrames;
		progressIntroMc.gotoAndStop(1);
		logicAlphaCheckpoints.isOn = false;
		logicAlpha.isOn = true;
		logicAlpha.visual.alpha = 0;
		addCallback();
	}

	public void animOutro() {
		// Nothing to do when the clip is already heading to frame 1.
		if (logicGoto.frame == 1) {
			return;
		}

		logicGoto.frame = 1;
		progressIntroMc.gotoAndStop(progressIntroMc.totalFrames);
		logicAlphaCheckpoints.isOn = false;
	}

	public void show(bool b) {
		logicAlphaCheckpoints.isOn = b;
		logicAlpha.isOn = b;
	}

	/// <summary>
	/// Allows only one pending callback; setCheckPointsVisible clears the field so a later
	/// startAnim can register a new one.
	/// </summary>
	private void addCallback() {
		if (logicCallback != null) {
			return;
		}

		logicCallback = new LogicCallbackOnFrame(new Callback(setCheckPointsVisible), 108, false, progressIntroMc);
		screen.addComponent(logicCallback);
	}

	private void setCheckPointsVisible() {
		logicAlphaCheckpoints.isOn = true;
		logicCallback = null;
	}

	private float prctToX(float n) { return n * width + 13; }
}
