/*
 * Runs the elevator map's attacks from its song. Start loads the song's assets asynchronously.
 * When they are ready, the song plays as dynamic music and a spawn checker is added that reports
 * spawn markers as playback passes them. Each reported spawn type leads to a map attack or a
 * camera kickback. Destroy removes the music and the checker and unloads the song's asset bundle.
 */
using UnityEngine;

class LogicMapVolcan_Elevator_Music : ActorComponent {

	private LogicMapVolcan_Elevator logicMapVolcan;
	public JukeboxDynamicMusicComponent musicElevator;
	private LogicCheckForMetaSpawnMap logicCheckMetaSpawn;
	ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR;

    public LogicMapVolcan_Elevator_Music(LogicMapVolcan_Elevator pLogicMap)
    {
		logicMapVolcan = pLogicMap;
    }

    public override void destroy()
    {
        base.destroy();
		if(musicElevator != null)	musicElevator.destroyAndRemoveFromActor();
		if(logicCheckMetaSpawn != null)	logicCheckMetaSpawn.destroyAndRemoveFromActor();
		AssetManager.UnloadAssetBundle(modelSong.GetAssetBundlePath());
    }

    public override void start()
    {
        base.start();
		loadSfx();
    }

    void loadSfx()
    {
		// Stops a second load once the music exists.
		if (musicElevator != null) return;

        LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(modelSong, new Callback(onAsssetLoaded));
    }

    private void onAsssetLoaded()
    {
        musicElevator = JukeBox.loadDynamicMusic(modelSong.audioClip);
		// Volume 0 is applied through refresh before playback starts.
		musicElevator.sfxViewDynamic.volume = 0;
		musicElevator.sfxViewDynamic.refresh();
		musicElevator.play();
        logicCheckMetaSpawn = new LogicCheckForMetaSpawnMap(musicElevator.sfxViewDynamic, modelSong);
        actor.addComponent(logicCheckMetaSpawn);
		logicCheckMetaSpawn.callbackOnMetaSpawn = new Callback(onMetaSpawn);
    }

    private void onMetaSpawn()
    {
		// Reads the latest spawn from the checker; a null spawn is ignored.
		MetaSpawn metaSpawn = logicCheckMetaSpawn.lastMetaSpawn;
		if (metaSpawn == null) return;
		// EXPLODING_SPIKES leads to attack1, EXPLODING_SPIKES_BIG to the big jump, ROUND_SPIKES to
		// falling round spikes and PREVIEW_BEAT_BIG to a kickback. SQUARE and all other types do
		// nothing.
		if (metaSpawn.modelSpawn.isEquals(ModelSpawnEnum.EXPLODING_SPIKES))
        {
			 smallBeat();
			 return;
		}
		if (metaSpawn.modelSpawn.isEquals(ModelSpawnEnum.EXPLODING_SPIKES_BIG))
        {
			attackBigJump();
			return;
		}
		if (metaSpawn.modelSpawn.isEquals(ModelSpawnEnum.SQUARE))
        {
			return;
		}
		if (metaSpawn.modelSpawn.isEquals(ModelSpawnEnum.ROUND_SPIKES))
        {
			smallAtkSmall();
			return;
		}
		if (metaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
        {
			bigBeat();
			return;
		}
    }

    private void smallBeat()
    {
        logicMapVolcan.attack1();
    }

    void smallAtkSmall()
    {
		logicMapVolcan.attackRoundSpikeFalling();
	}

    private void attackBigJump()
    {
        logicMapVolcan.attackBigJump();
    }

    private void bigBeat()
    {
		CameraFlash.mainCamera.kickback(90,10);
	}	

	public void stopMusic () {
		// Requires the asset load to have finished, since musicElevator is only set there.
		musicElevator.fadeToDestroy (230);
	}

	void onBeat () {
		EffectFlashColor.create2 (0xFFFFFF, 60, 0.1f);
		CameraFlash.mainCamera.kickback(270, 50);

	}

	/// <summary>
	/// This method and the two after it need the load callback to have run, because
	/// logicCheckMetaSpawn and musicElevator are created there.
	/// </summary>
	internal void enableSpawnDetect(bool b)
	{
		logicCheckMetaSpawn.enabled = b;
	}

	internal void resetCheckSpawnToMusicPos()
	{
		logicCheckMetaSpawn.resetToCurrentPosition();
	}

	internal float getPosition()
	{
		return musicElevator.sfxViewDynamic.position;
	}
}
