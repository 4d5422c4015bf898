/*
 * Wraps one dynamically loaded song as a component on the game's dummy actor. create reuses the
 * instance already there for the same song, or adds a new one. start loads the audio, or uses an
 * earlier synchronous load. onAsssetLoaded then builds the music component and a spawn checker
 * whose events become beat callbacks. Flags such as isPlayMusicOnLoaded and isFadeInVolume, and
 * the start position and speed, are applied when loading finishes, so they can be set before the
 * audio arrives. Most volume and playback calls return early while the audio is still loading.
 */
using System;
using System.Runtime.CompilerServices;

public class LogicMap_Music : ActorComponent
{
	/// <summary>
	/// Copied from the spawn checker before callbackOnBeat runs, so the beat callback can read the
	/// spawn type.
	/// </summary>
	public MetaSpawn lastMetaSpawn;

	public JukeboxDynamicMusicComponent musicComponent;

	/// <summary>
	/// Default song until create or the caller sets modelSong.
	/// </summary>
	public ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_EXIT_TRIANGLE;

	public float positionAtStart;

	public float playbackSpeedAtStart = 1f;

	private LogicCheckForMetaSpawnMap logicCheckMetaSpawn;

	public bool isPlayMusicOnLoaded;

	private bool isFadeInVolume;

	public Callback callbackOnBeat;

	public Callback callbackOnStart;

	/// <summary>
	/// Set by loadSync so that start builds the music at once instead of loading again.
	/// </summary>
	private bool loadedSync;

	public bool isAssetLoaded;

	private System.Action callbackOnPrct;

	/// <summary>
	/// Fraction of the clip length; 0.25 on a 90-second clip fires at 22.5 seconds.
	/// </summary>
	private float prctToCallback;

	private float timeToCallback;

	public LogicMap_Music()
	{
	}

	public void SetCallbackOnPrct(System.Action i_CallbackOnPrct, float i_PrctTimeToCallback)
	{
		callbackOnPrct = i_CallbackOnPrct;
		prctToCallback = i_PrctTimeToCallback;
	}

	public override void update()
	{
		base.update();
		if (musicComponent != null && callbackOnPrct != null)
		{
			// Clip length and playback time are both in seconds; the callback fires once and is
			// then cleared.
			timeToCallback = musicComponent.sfxViewDynamic.dynamicSound.clip.length * prctToCallback;
			if (musicComponent.sfxViewDynamic.dynamicSndChannel.audioSource.time >= timeToCallback)
			{
				callbackOnPrct();
				callbackOnPrct = null;
			}
		}
	}

	public override void destroy()
	{
		// A repeated destroy does nothing, so the asset bundle is unloaded only once here.
		if (this.destroyed)
		{
			return;
		}
		base.destroy();
		if (musicComponent != null)
		{
			musicComponent.destroyAndRemoveFromActor();
		}
		if (logicCheckMetaSpawn != null)
		{
			logicCheckMetaSpawn.destroyAndRemoveFromActor();
		}
		this.unloadMusic();
	}

	private void unloadMusic()
	{
		AssetManager.UnloadAssetBundle(this.modelSong.GetAssetBundlePath());
	}

	public static void preload(ModelStoryCheckpoint modelSong)
	{
		LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(modelSong, null);
	}

	private void loadSync()
	{
		LogicLoadMetaSongAudioOfModelSong loader = new LogicLoadMetaSongAudioOfModelSong(this.modelSong);
		loader.StartLoadingSync();
		this.loadedSync = true;
	}

	public override void start()
	{
		base.start();
		if (this.loadedSync)
		{
			this.onAsssetLoaded();
		}
		else
		{
			this.loadSfxAsync();
		}
	}

	public void setVolume(float prct)
	{
		if (this.musicComponent == null)
		{
			return;
		}
		this.musicComponent.sfxViewDynamic.volume = prct;
		this.musicComponent.sfxViewDynamic.refresh();
	}

	private void loadSfxAsync()
	{
		if (this.musicComponent != null)
		{
			return;
		}
		LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(this.modelSong, new Callback(this.onAsssetLoaded));
	}

	private void onAsssetLoaded()
	{
		// If the component was destroyed during loading, the bundle is released and no music is
		// built.
		if (this.destroyed)
		{
			this.unloadMusic();
			return;
		}
		this.isAssetLoaded = true;
		this.musicComponent = JukeBox.loadDynamicMusic(this.modelSong.audioClip);
		// Starts silent for a fade-in, otherwise at full volume.
		if (this.isFadeInVolume)
		{
			this.musicComponent.sfxViewDynamic.volume = 0f;
			this.musicComponent.sfxViewDynamic.refresh();
		}
		else
		{
			this.musicComponent.sfxViewDynamic.volume = 1f;
			this.musicComponent.sfxViewDynamic.refresh();
		}
		// Plays only if playIfStopped, fadeIn or the caller requested it before loading finished.
		if (this.isPlayMusicOnLoaded)
		{
			this.musicComponent.play();
			if (this.callbackOnStart != null)
			{
				this.callbackOnStart.call();
			}
		}
		if (this.isFadeInVolume)
		{
			this.musicComponent.fadeTo(1f, 120);
		}
		// Start speed and position are applied after play is called.
		this.musicComponent.sfxViewDynamic.playbackSpeed = this.playbackSpeedAtStart;
		this.musicComponent.sfxViewDynamic.position = this.positionAtStart;
		this.logicCheckMetaSpawn = new LogicCheckForMetaSpawnMap(this.musicComponent.sfxViewDynamic, this.modelSong);
		this.actor.addComponent(this.logicCheckMetaSpawn);
		// Every spawn the checker reports comes back through onMetaSpawn.
		this.logicCheckMetaSpawn.callbackOnMetaSpawn = new Callback(this.onMetaSpawn);
	}

	internal void pushMusicByFrame(int frame)
	{
		if (this.musicComponent == null)
		{
			return;
		}
		// Frames are converted at 60 per second without truncation; 90 frames gives
		// 90 / 60 = 1.5, times 1000 = 1500.
		float offsetMs = frame / 60f * 1000f;
		this.musicComponent.sfxViewDynamic.position += offsetMs;
	}

	private void onMetaSpawn()
	{
		this.lastMetaSpawn = this.logicCheckMetaSpawn.lastMetaSpawn;
		if (this.lastMetaSpawn == null)
		{
			return;
		}
		if (this.callbackOnBeat != null)
		{
			this.callbackOnBeat.call();
		}
		// The checks are separate, so each matching hook runs after callbackOnBeat.
		if (this.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_SMALL))
		{
			this.smallBeat();
		}
		if (this.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
		{
			this.mediumBeat();
		}
		if (this.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
		{
			this.bigBeat();
		}
	}

	internal void fadeVolumeForCutscene()
	{
		this.fadeVolumeForCutscene(180);
	}

	internal void fadeTo(float vol, int frame)
	{
		if (this.musicComponent == null)
		{
			return;
		}
		this.musicComponent.fadeTo(vol, frame);
	}

	internal void fadeVolumeForCutscene(int frame)
	{
		if (this.musicComponent == null)
		{
			return;
		}
		this.musicComponent.fadeTo(0.6f, frame);
	}

	internal void fadeVolumeBackToNormal()
	{
		this.fadeVolumeBackToNormal(180);
	}

	public float getVolume()
	{
		if (this.musicComponent == null)
		{
			return 0f;
		}
		return this.musicComponent.sfxViewDynamic.volume;
	}

	internal void fadeVolumeBackToNormal(int frame)
	{
		if (this.musicComponent == null)
		{
			return;
		}
		this.musicComponent.fadeTo(1f, frame);
	}

	internal void playIfStopped()
	{
		// If still loading, this makes the music start at full volume once loaded; a song that is
		// already playing is left alone.
		this.isFadeInVolume = false;
		this.isPlayMusicOnLoaded = true;
		if (this.musicComponent == null)
		{
			return;
		}
		if (this.musicComponent.sfxViewDynamic.isPlaying)
		{
			return;
		}
		// Restarts from the beginning only when stopped.
		this.musicComponent.sfxViewDynamic.position = 0f;
		this.musicComponent.sfxViewDynamic.play();
		if (this.callbackOnStart != null)
		{
			this.callbackOnStart.call();
		}
	}

	internal void fadeIn()
	{
		this.isFadeInVolume = true;
		this.isPlayMusicOnLoaded = true;
		if (this.musicComponent == null)
		{
			return;
		}
		if (this.musicComponent.sfxViewDynamic.isPlaying)
		{
			return;
		}
		// Restarts silent and ramps to full over 120 frames.
		this.musicComponent.sfxViewDynamic.position = 0f;
		this.musicComponent.sfxViewDynamic.volume = 0f;
		this.musicComponent.sfxViewDynamic.refresh();
		this.musicComponent.sfxViewDynamic.play();
		this.musicComponent.fadeTo(1f, 120);
	}

	public void fadeToDestroy()
	{
		this.fadeToDestroy(120);
	}

	public void fadeToDestroy(int frames)
	{
		if (this.musicComponent == null)
		{
			// With no audio yet, the component is destroyed at once; otherwise it fades to 0 and
			// destruction is scheduled after the same frame count.
			this.destroyAndRemoveFromActor();
			return;
		}
		this.musicComponent.fadeTo(0f, frames);
		CallbackWaitEffect.addWaitCallFctToActor(this.actor, this.destroyAndRemoveFromActor, (float)frames);
	}

	public virtual void smallBeat()
	{
	}

	public virtual void mediumBeat()
	{
	}

	public virtual void bigBeat()
	{
	}

	public void stopMusic()
	{
		if (this.musicComponent == null)
		{
			return;
		}
		this.musicComponent.sfxViewDynamic.stop();
	}

	internal void enableSpawnDetect(bool b)
	{
		this.logicCheckMetaSpawn.enabled = b;
	}

	internal void resetCheckSpawnToMusicPos()
	{
		this.logicCheckMetaSpawn.resetToCurrentPosition();
	}

	internal float getPosition()
	{
		return this.musicComponent.sfxViewDynamic.position;
	}

	public static void destroyMusic()
	{
		VectorFlash<ActorComponent> vectorFlash = new VectorFlash<ActorComponent>();
		// Collects every LogicMap_Music on the dummy actor and destroys each one.
		vectorFlash = MainGame.dummyActor.getComponentList(typeof(LogicMap_Music), vectorFlash);
		for (int i = 0; i < vectorFlash.length; i++)
		{
			LogicMap_Music logicMap_Music = vectorFlash[i] as LogicMap_Music;
			logicMap_Music.destroyAndRemoveFromActor();
		}
	}

	public static void fadeMusicInstanceToDestroy()
	{
		LogicMap_Music.fadeAllInstanceToDestroy();
	}

	public static void fadeAllInstanceToDestroy()
	{
		VectorFlash<ActorComponent> vectorFlash = new VectorFlash<ActorComponent>();
		vectorFlash = MainGame.dummyActor.getComponentList(typeof(LogicMap_Music), vectorFlash);
		for (int i = 0; i < vectorFlash.length; i++)
		{
			LogicMap_Music logicMap_Music = vectorFlash[i] as LogicMap_Music;
			logicMap_Music.fadeToDestroy();
		}
	}

	internal static LogicMap_Music create(ModelStoryCheckpoint pModelSong, Callback callback)
	{
		VectorFlash<ActorComponent> vectorFlash = new VectorFlash<ActorComponent>();
		vectorFlash = MainGame.dummyActor.getComponentList(typeof(LogicMap_Music), vectorFlash);
		for (int i = 0; i < vectorFlash.length; i++)
		{
			LogicMap_Music logicMap_Music = vectorFlash[i] as LogicMap_Music;
			// One instance per song: the existing one keeps playing, and its previous beat
			// callback is replaced.
			if (logicMap_Music.modelSong.isEquals(pModelSong))
			{
				logicMap_Music.callbackOnBeat = callback;
				return logicMap_Music;
			}
		}
		LogicMap_Music logicMap_Music2 = new LogicMap_Music
		{
			modelSong = pModelSong,
			callbackOnBeat = callback
		};
		// Added to the dummy actor rather than a map actor, so it outlives the map; its start
		// begins loading.
		MainGame.dummyActor.addComponent(logicMap_Music2);
		return logicMap_Music2;
	}
}
