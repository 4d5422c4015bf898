/*
 * Shows the rank earned on one story checkpoint at one difficulty by picking a single frame. The
 * base is 1 for normal, 5 for hard and 9 otherwise, and the rank's own frame number is added to
 * it. The rank comes from the arcade progress group for that difficulty.
 */
using UnityEngine;

class ViewDiffProgressLevel : ViewBase {
	internal ModelStoryCheckpoint modelStory;
	internal ModelGameDifficulty modelDiff = ModelGameDifficultyEnum.NORMAL;

	public ViewDiffProgressLevel(UIBase screen, MovieClip mc) : base(screen, mc) { 
		mc.gotoAndStop(1);
	}
	
	override public void refresh() { 
		base.refresh ();
		
		int frame = this.getFrameOnDifficulty();

		int completonValue = this.getCompletionValue();

		// Hard (base 5) with a rank frame of 2 lands on frame 7.
		frame += completonValue;

		visualMc.gotoAndStop(frame);

	}

	private int getCompletionValue() {
		MetaArcadeGroupSongProgress metaArcadeGroup = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(modelDiff);
		MetaArcadeSongProgress song = metaArcadeGroup.getSongProgressFromOnModel(modelStory);


		return song.modelRank.frame;
	}

	private int getFrameOnDifficulty() {
		if (modelDiff.isEquals(ModelGameDifficultyEnum.NORMAL)) return 1;
		if (modelDiff.isEquals(ModelGameDifficultyEnum.HARD)) return 5;
		return 9;

	}

	public void animFlashWithWait(int wait) {
		// The wait is halved before scheduling, so a wait of 10 delays the kick-back by 5.
		wait /= 2;
		CallbackWaitEffect.addWaitCallFctToActor(this.actor , this.animFlash ,wait);
	}

	void animFlash() {
		EffectKickBackUI.addToActor(this.actor, this.visual, 	0f, -5f);
	}

}
