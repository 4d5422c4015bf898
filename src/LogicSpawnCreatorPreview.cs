/*
 * Plays one song preview at a time through a PreviewSfx. On each update it fires the small, medium
 * or big beat callback for every preview spawn whose time has been reached. play replaces any
 * current preview, while fadeToStop and destroyCurrentPreview release it; subclasses set the
 * callbacks. lastPosition keeps the previous frame's playback position, so that a jump backwards
 * can rewind the spawn index.
 */
using UnityEngine;

public class LogicSpawnCreatorPreview : ActorComponent {
	
	protected PreviewSfx previewSfx;

	public Callback callbackOnSmall;
	public Callback callbackOnMedium;
	public Callback callbackOnBig;

	protected float lastPosition = -1;

	public float maxVolume = 1;
	
	
	public virtual void play(ModelStoryCheckpoint modelSong){
		stopInstant ();

		previewSfx = new PreviewSfx (this, modelSong);
		previewSfx.play ();
		lastPosition = previewSfx.getPosition ();
	}


	public virtual void stopInstant(){
		destroyCurrentPreview ();
	}

	public void fadeToStop(int frame){
		if (previewSfx == null)
			return;
		// previewSfx is nulled right away, so a new play can start while the old sound is still
		// fading.
		previewSfx.fadeToDestroy (frame);
		previewSfx = null;
	}

	public void destroyCurrentPreview(){
		if (previewSfx == null)
			return;
		previewSfx.destroy ();
		previewSfx = null;
	}

	public override void destroy(){
		base.destroy ();
		destroyCurrentPreview ();
	}

	public void stop(){
		if (previewSfx == null)
			return;
		previewSfx.stop ();
	}


	public override void update(){
		base.update ();
		if (previewSfx == null)
			return;

		// Spawns are checked before lastPosition is updated, so checkForSpawn still compares
		// against the previous frame's position.
		checkForSpawn();
		lastPosition = previewSfx.getPosition();
		previewSfx.update ();
	}

	private void checkForSpawn(){
		if (previewSfx.hasNoPreviewBeats())
			return;
		
		int count = 0;
		while (previewSfx.isCurrentSpawnLowerThanPosition ()) {
			
			MetaSpawn s = previewSfx.getCurrentSpawn ();
			// After 10 spawns in one frame, any spawn marked canBeSkipped gets no callback, though
			// the index still advances past it.
			bool tooManyModels = count >= 10;
			bool shouldBeSkipped = tooManyModels && s.modelSpawn.canBeSkipped;
			if (!shouldBeSkipped) {
				if (canCreateSpawn (s)) {
					triggerCallback (s);
				}
			}

			previewSfx.nextSpawn ();

			count++;
		}
		
		// A position more than 100 below the last one means playback went backwards. For example,
		// with last at 9800 and now at 50, the spawn index is reset to 0.
		if (lastPosition > (previewSfx.getPosition () + 100)) {
			previewSfx.putIndexAtStart ();
		}
	}

	private void triggerCallback(MetaSpawn metaSpawn){

		if (metaSpawn.modelSpawn.isEquals (ModelSpawnEnum.PREVIEW_BEAT_SMALL))
			callIfNotNull (callbackOnSmall);
		if (metaSpawn.modelSpawn.isEquals (ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
			callIfNotNull (callbackOnMedium);
		if (metaSpawn.modelSpawn.isEquals (ModelSpawnEnum.PREVIEW_BEAT_BIG))
			callIfNotNull (callbackOnBig);
	}

	void callIfNotNull(Callback c){
		if (c == null)
			return;
		c.call ();
	}



	private bool canCreateSpawn(MetaSpawn metaSongSpawn){

		if (metaSongSpawn.modelSpawn.isForPreview () && !metaSongSpawn.canCallCallback ())
			return false;
		return true;
	}


	public ModelStoryCheckpoint getCurrentSong(){
		if (previewSfx == null)
			return ModelStoryCheckpointEnum.NULL;
		return previewSfx.modelSong;
	}
}
