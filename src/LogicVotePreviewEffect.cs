/// <summary>
/// Song-vote preview that maps medium and big beats to the vote UI's animations and can pause or
/// unpause the current sound. playWinningSong does nothing if that song is already playing;
/// otherwise it fades out the current preview and starts the new one.
/// </summary>
public class LogicVotePreviewEffect : LogicSpawnCreatorPreview
{
	
	UI_VoteSongs ui;

	public LogicVotePreviewEffect(UI_VoteSongs pUi){
		ui = pUi;
		callbackOnBig = new Callback (onBigBeat);
		callbackOnMedium = new Callback (onBigMedium);
		callbackOnSmall = new Callback (onBigSmall);
	}

	public void playWinningSong(ModelStoryCheckpoint modelSong){
		if (getCurrentSong().isEquals(modelSong))
			return;
		fadeToStop (30);
		play (modelSong);
	}
		
	void onBigSmall(){
	}

	void onBigMedium(){
		ui.animBeatMedium ();
	}

	void onBigBeat(){
		ui.animBeatBig ();
	}

	internal void unpause()
	{
		if (previewSfx == null)
			return;
		if (previewSfx.sfx == null)
			return;
		previewSfx.sfx.unpause();
	}

	internal void pause()
	{
		if (previewSfx == null)
			return;
		if (previewSfx.sfx == null)
			return;
		previewSfx.sfx.pause();
	}
}
