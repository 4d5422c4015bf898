/*
 * Watches a DynamicMusic's playback position and fires for each spawn of the song whose warned
 * time has been reached. For each such spawn it stores the spawn in lastMetaSpawn and calls
 * callbackOnMetaSpawn. VolcanoSfx holds the music, the song and an index into
 * metaSong.allSpawnsInOrder. Each update advances the index past every due spawn and then records
 * the position. A song with no metaSong fires nothing.
 */
using UnityEngine;

public class LogicCheckForMetaSpawnMap : ActorComponent{
	private VolcanoSfx previewSfx;
	public Callback callbackOnMetaSpawn;
	public MetaSpawn lastMetaSpawn;
	/// <summary>
	/// Position seen at the end of the previous update, used to detect a backward jump.
	/// </summary>
	private float lastPosition = -1;


	public LogicCheckForMetaSpawnMap(DynamicMusic pMusic, ModelStoryCheckpoint pModelSong){
		previewSfx = new VolcanoSfx(this, pMusic, pModelSong);
		lastPosition = previewSfx.getPosition();
	}

	override public void update() {
		base.update();
		if (previewSfx == null){ return; }
		checkForSpawn();
		lastPosition = this.previewSfx.getPosition();
	}

	public void resetToCurrentPosition(){
		this.previewSfx.putIndexAtStart();
		while (this.previewSfx.isCurrentSpawnLowerThanPosition()){
			this.previewSfx.nextSpawn();
		}
	}

	private void checkForSpawn() {
		if (previewSfx.hasNoPreviewBeats()){ return; }

		int spawnCount = 0;
		while (this.previewSfx.isCurrentSpawnLowerThanPosition()){
			MetaSpawn metaSpawnNext = this.previewSfx.getCurrentSpawn();
			// Within one update, spawns after the first ten are dropped if canBeSkipped, but the
			// index still moves past them; for example, 14 due spawns fire at most the first 10
			// plus any non-skippable ones.
			bool skip = spawnCount >= 10 && metaSpawnNext.modelSpawn.canBeSkipped;
			if (!skip && canCreateSpawn(metaSpawnNext)) {
				triggerCallback(metaSpawnNext);
			}
			this.previewSfx.nextSpawn();
			spawnCount++;
		}

		// A drop of more than 100 resets the index to 0, for example last 5000 and now 4800; the
		// next update then walks again through every spawn up to the new position.
		bool wentBackward = lastPosition > this.previewSfx.getPosition() + 100f;
		if (wentBackward){
			this.previewSfx.putIndexAtStart();
		}
	}


	private void triggerCallback(MetaSpawn metaSpawn){
		this.lastMetaSpawn = metaSpawn;
		callIfNotNull(callbackOnMetaSpawn);
	}

	private void callIfNotNull(Callback c){
		if (c == null){ return; }
		c.call();
	}


	private bool canCreateSpawn(MetaSpawn metaSongSpawn){
		// Preview spawns fire only when the spawn itself allows its callback.
		if (metaSongSpawn.modelSpawn.isForPreview() && !metaSongSpawn.canCallCallback()){
			return false;
		} 
		return true;
	}

	public ModelStoryCheckpoint getCurrentSong(){
		if (previewSfx == null){
			return ModelStoryCheckpointEnum.NULL;
		}
		return previewSfx.modelSong;
	}
}

class VolcanoSfx{
	public DynamicMusic sfx;

	public ModelStoryCheckpoint modelSong;
	public MetaSong metaSong;

	public int indexOfNextSpawn;

	private LogicCheckForMetaSpawnMap logic;

	public VolcanoSfx(LogicCheckForMetaSpawnMap pLogic, DynamicMusic pMusic, ModelStoryCheckpoint modelSong){
		this.modelSong = modelSong;
		this.metaSong = modelSong.metaSong;
		logic = pLogic;
		sfx = pMusic;
	}

	internal float getPosition()
	{
		return sfx.position;
	}

	internal MetaSpawn getCurrentSpawn(){
		return this.metaSong.allSpawnsInOrder[indexOfNextSpawn];
	}

	internal void nextSpawn(){
		indexOfNextSpawn++;
	}

	internal bool isEOF(){
		return this.indexOfNextSpawn >= this.metaSong.allSpawnsInOrder.Count;
	}

	internal bool isCurrentSpawnLowerThanPosition(float position){
		if (this.isEOF()){ return false; }
		// A spawn is due once its time including warning is at or before the position.
		return getCurrentSpawn().getTimeline().timeWithWarning() <= position;
	}

	internal bool isCurrentSpawnLowerThanPosition(){
		return isCurrentSpawnLowerThanPosition(getPosition());
	}

	internal void putIndexAtStart(){
		this.indexOfNextSpawn = 0;
	}

	internal void setIndexBasedOnPosition(){
		this.indexOfNextSpawn = 0;
		while(isCurrentSpawnLowerThanPosition()){
			nextSpawn();
		}
	}

	internal bool hasNoPreviewBeats(){
		return this.metaSong == null;
	}

	internal string DEBUG_print(){
		string str = string.Empty;
		for (int i = 0; i < 10; i++){
			str += " [" + i + "] " + this.metaSong.allSpawnsInOrder[i].getTimeline().timeWithWarning() ;
		}
		return str;
	}
}
