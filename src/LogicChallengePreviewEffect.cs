/*
 * Plays the challenge music loop as a preview and forwards only its big beats to callbackOnBeat;
 * the medium and small beat handlers do nothing.
 */
using UnityEngine;

public class LogicChallengePreviewEffect : LogicSpawnCreatorPreview  {

	ActorNormalLevelLogic actorLogic;
	public Callback callbackOnBeat;

	public LogicChallengePreviewEffect (ActorNormalLevelLogic pActor) {
		actorLogic = pActor;
		callbackOnBig = new Callback (onBigBeat);
		callbackOnMedium = new Callback (onBigMedium);
		callbackOnSmall = new Callback (onBigSmall);
		previewSfx = new PreviewSfx(this,ModelStoryCheckpointEnum.MUSIC_CHALLENGE_LOOP);
		previewSfx.preload();
		// Automatic volume is off, so each play method sets the volume itself.
		previewSfx.autoUpdateVolume = false;
	}

	public void playChallengeLoop() {
		lastPosition = 0;
		previewSfx.play ();
		previewSfx.sfx.sfxView.volume = 1f;
		previewSfx.sfx.fadeTo (1f, 1);
	}

	internal void playChallengeLoopAtMid() {
		// Starts partway into the track in silence and fades up to full, unlike playChallengeLoop,
		// which starts at full volume.
		previewSfx.playAt(12100);
		previewSfx.sfx.sfxView.volume = 0;
		previewSfx.sfx.fadeTo(1f,120);
	}

	public override void stopInstant(){
		previewSfx.sfx.stop();
	}

	public void pause () {
		previewSfx.sfx.pause ();
	}

	public void unpause () {
		previewSfx.sfx.unpause ();
	}

	private void onBigSmall() {
	}

	private void onBigMedium() {
	}

	private void onBigBeat() {
		if (callbackOnBeat != null) {
			callbackOnBeat.call();
		}
	}

	internal void fadeToStopNoDestroy(){
		previewSfx.fadeTo();
	}
}
