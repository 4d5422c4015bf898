/*
 * Loads a song's assets when the component starts and plays the song on request: startMusic
 * retries every 30 until the asynchronous load has reported back, then plays from startMusicAt.
 * fadeOut hands the track over to fade and destroy itself, and destroy unloads the song's asset
 * bundle.
 */
using UnityEngine;

public class LogicMusicVolcan_Exit : ActorComponent
{
	public JukeboxDynamicMusicComponent viewSfx;

	private bool isAssetLoaded;

	public int startMusicAt;

	public ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD;

	public override void destroy()
	{
		base.destroy();
		if (this.viewSfx != null)
		{
			this.viewSfx.destroyAndRemoveFromActor();
		}
		AssetManager.UnloadAssetBundle(this.modelSong.GetAssetBundlePath());
	}

	public override void start()
	{
		base.start();
		this.loadSfx();
	}

	private void loadSfx()
	{
		if (this.viewSfx != null)
		{
			return;
		}
		LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(this.modelSong, new Callback(this.onAsssetLoaded));
	}

	private void onAsssetLoaded()
	{
		this.isAssetLoaded = true;
	}

	public void startMusic(Callback onDone)
	{
		if (!this.isAssetLoaded)
		{
			// Reschedules itself with the same onDone, so the callback runs once, only after
			// loading has finished.
			CallbackWaitEffect.addWaitCallbackToActor(base.actor, new Callback<Callback>(this.startMusic, onDone), 30f);
			return;
		}
		this.viewSfx = JukeBox.loadDynamicMusic(this.modelSong.audioClip);
		this.viewSfx.play();
		this.viewSfx.sfxViewDynamic.position = (float)this.startMusicAt;
		this.viewSfx.play();
		if (onDone != null)
		{
			onDone.call();
		}
	}

	private void checkToCreate()
	{
		if (!this.isAssetLoaded)
		{
			return;
		}
		this.onAsssetLoaded();
	}

	public void fadeOut(int nbFrame)
	{
		if (this.viewSfx == null)
		{
			return;
		}
		this.viewSfx.fadeToDestroy(nbFrame);
		// Dropping the reference makes later fadeOut calls return early.
		this.viewSfx = null;
	}

	internal void fadeOut()
	{
		this.fadeOut(800);
	}

	internal void pushMusicByFrame(int frame)
	{
		// Frames are converted at 60 per second without truncation: 1600 frames gives about 26667.
		float offsetMs = frame / 60f * 1000f;
		this.viewSfx.sfxViewDynamic.position += offsetMs;
	}
}
