/*
 * Shows one song's name and three completion markers read from the arcade progress in
 * MetaGameProgress. refresh runs at construction and must be called again to reflect new progress.
 */
using flash.text;
using flash.display;

public class ViewArcadeSongProgress:ViewBase{

	private ModelStoryCheckpoint modelStory;

	public ViewArcadeSongProgress(Actor pActor,DisplayObject pVisual, ModelStoryCheckpoint pModelStory):base(pActor,pVisual){
		modelStory = pModelStory;
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		songName.text = modelStory.name;
		// Each marker goes to frame 2 when the song is completed on the difficulty passed,
		// otherwise frame 1. The easy clip reads NORMAL, the normal clip reads HARD and the hard
		// clip reads EXPERT.
		difficultyEasy.gotoAndStop(getFromDiff(ModelGameDifficultyEnum.NORMAL).isCompleted() ? 2 : 1);
		difficultyNormal.gotoAndStop(getFromDiff(ModelGameDifficultyEnum.HARD).isCompleted() ? 2 : 1);
		difficultyHard.gotoAndStop(getFromDiff(ModelGameDifficultyEnum.EXPERT).isCompleted() ? 2 : 1);

	}

	private MetaArcadeSongProgress getFromDiff (ModelGameDifficulty modelDiff) {
		return MetaGameProgress.instance.metaArcadeProgress.getFromDiff(modelDiff).getSongProgressFromOnModel(modelStory);
	}

	#region VISUAL_GETTERS
	public TextField songName => (TextField)visual.getChildByName("songName");
	public MovieClip difficultyEasy => (MovieClip)visual.getChildByName("difficultyEasy");
	public MovieClip difficultyNormal => (MovieClip)visual.getChildByName("difficultyNormal");
	public MovieClip difficultyHard => (MovieClip)visual.getChildByName("difficultyHard");

	#endregion
}
