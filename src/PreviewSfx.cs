/// <summary>
/// Wraps one song's preview sound and its spawn list for a LogicSpawnCreatorPreview. preload loads
/// the preview assets once and starts the sound. play starts from 0 with the spawn index at 0,
/// while playAt seeks and then advances the index past every spawn whose warning time is already
/// behind the position. getPosition scales the sound's position by 1000, the units used for spawn
/// times and fades. update sets the volume to a 500-wide fade-in and fade-out factor multiplied by
/// the logic's maxVolume. At 250 the factor is 0.5; with a length of 10000, at 9750 it is 1 −
/// 250/500 = 0.5. After a fade-out, onDestroyed unloads the preview assets unless the logic is now
/// playing the same song.
/// </summary>
public class PreviewSfx
{
	public JukeboxSfxComponent sfx;
	public ModelStoryCheckpoint modelSong;
	public MetaSong metaSong;
	public int indexOfNextSpawn = 0;

	public bool autoUpdateVolume = true;

	private LogicSpawnCreatorPreview logic;

	public PreviewSfx (LogicSpawnCreatorPreview pLogic, ModelStoryCheckpoint modelSong) {
		this.modelSong = modelSong;
		this.logic = pLogic;
	}

	public void update(){
		if (autoUpdateVolume)
			sfx.sfxView.volume = getTotalVolume ();
	}

	public float getTotalVolume(){

		float vol = getVolumeBasedOnPosition ();
		vol *= logic.maxVolume;
		return vol;
	}

	private float getVolumeBasedOnPosition(){
		float playedTime = getPosition ();
		if (playedTime < 500) {
			return playedTime / 500;
		}

		if(playedTime > sfx.sfxView.getLength()-500){
			float length = sfx.sfxView.getLength ();
			float lengthSub500 = length - 500;
			float timePlayedSub500 = playedTime - lengthSub500;
			float div = length - lengthSub500;
			return 1 - timePlayedSub500 / div;
		}

		return 1;
	}

	internal void preload()
	{
		if (sfx != null)
			return;
		modelSong.loadSongPreviewSound ();

		metaSong = modelSong.metaSongPreview;
		sfx = JukeBox.startPreview(modelSong.getPreviewSound());
	}

	public void play(){
		preload ();
		sfx.sfxView.position = 0;
		sfx.play ();
		indexOfNextSpawn = 0;
	}

	public void playAt(float position){
		preload ();
		sfx.sfxView.position = position;
		sfx.play ();
		setIndexBasedOnPosition ();
	}

	public void fadeToDestroy(int frame){
		sfx.callbackOnDestroy = new Callback (onDestroyed);
		sfx.fadeToDestroy (30);
	}

	public void stopInstant(){
		sfx.stop ();
		sfx.destroyAndRemoveFromActor ();

		modelSong.unloadPreviewAssets ();
	}

	internal void destroy()
	{
		sfx.stop();
		sfx.destroyAndRemoveFromActor();

		modelSong.unloadPreviewAssets();
	}

	private void onDestroyed(){
		if (modelSong.isEquals (logic.getCurrentSong ())) {
			return;
		}
		modelSong.unloadPreviewAssets ();
	}

	internal void fadeTo(){
		sfx.fadeTo (0, 60);
	}

	internal void stop(){
		sfx.stop ();
	}

	internal float getPosition(){
		return sfx.sfxView.position*1000;
	}


	internal MetaSpawn getCurrentSpawn(){
		return metaSong.allSpawnsInOrder [indexOfNextSpawn];
	}

	internal void nextSpawn(){
		indexOfNextSpawn ++;
	}

	internal bool isEOF(){
		return indexOfNextSpawn >= metaSong.allSpawnsInOrder.Count;
	}

	internal bool isCurrentSpawnLowerThanPosition(float position){
		if (isEOF())
			return false;
		return getCurrentSpawn ().getTimeline ().timeWithWarning () <= position;
	}

	internal bool isCurrentSpawnLowerThanPosition(){
		return isCurrentSpawnLowerThanPosition (getPosition ());
	}

	internal void putIndexAtStart(){
		indexOfNextSpawn = 0;
	}

	internal void setIndexBasedOnPosition(){
		indexOfNextSpawn = 0;
		while (isCurrentSpawnLowerThanPosition ()) {
			nextSpawn ();
		}
	}

	internal bool hasNoPreviewBeats(){
		return metaSong == null;
	}
}
