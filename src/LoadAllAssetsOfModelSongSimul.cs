/// <summary>
/// Loads a story checkpoint's animation assets and its song audio in parallel and calls one end
/// callback after both have finished. StartLoading resets a completion counter and starts both
/// requests, each reporting to onComplete. When the checkpoint lists no animation files, the
/// counter is pre-set to one so that the audio alone completes the load. CancelLoading stops
/// whichever requests are still held.
/// </summary>
public class LoadAllAssetsOfModelSongSimul
{
	private const uint EXPECTED_CALLBACKS = 2u;

	private ModelStoryCheckpoint modelSong;

	private uint callbackCount;

	private LogicLoadAllAssetOfModelFlaSimul m_modelFlaSimulRequest;

	private LogicLoadMetaSongAudioOfModelSong m_metaSongAudioRequest;

	public LoadAllAssetsOfModelSongSimul(ModelStoryCheckpoint mModelSong)
	{
		this.modelSong = mModelSong;
	}

	public void StartLoading(Callback callbackOnEnd)
	{
		this.callbackCount = 0u;
		if (this.modelSong.flasToLoad == null || this.modelSong.flasToLoad.Length == 0)
		{
			this.callbackCount += 1u;
		}
		else
		{
			this.m_modelFlaSimulRequest = new LogicLoadAllAssetOfModelFlaSimul(this.modelSong.flasToLoad);
			this.m_modelFlaSimulRequest.startLoading(new Callback<Callback>(this.onComplete, callbackOnEnd));
		}
		this.m_metaSongAudioRequest = new LogicLoadMetaSongAudioOfModelSong(this.modelSong);
		this.m_metaSongAudioRequest.StartLoading(new Callback<Callback>(this.onComplete, callbackOnEnd));
	}

	public void CancelLoading()
	{
		if (this.m_modelFlaSimulRequest != null)
		{
			this.m_modelFlaSimulRequest.CancelLoading();
			this.m_modelFlaSimulRequest = null;
		}
		if (this.m_metaSongAudioRequest != null)
		{
			this.m_metaSongAudioRequest.CancelLoading();
			this.m_metaSongAudioRequest = null;
		}
	}

	private void onComplete(Callback onEnd)
	{
		this.callbackCount += 1u;
		// Fires on the second completion, for example animation files then audio, or audio alone
		// after the pre-count for an empty list. With a null onEnd, completions are counted but
		// nothing is called.
		if (this.callbackCount >= 2u && onEnd != null)
		{
			this.m_modelFlaSimulRequest = null;
			this.m_metaSongAudioRequest = null;
			onEnd.call();
		}
	}
}
