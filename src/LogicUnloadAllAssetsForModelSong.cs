/// <summary>
/// Dispose the MetaSong and unloads its cover, flas (dialog), midi, mp3.....
/// </summary>
public class LogicUnloadAllAssetsForModelSong
{

public LogicUnloadAllAssetsForModelSong()
{
	
}

public static void UnloadAllAssetsSync(ModelStoryCheckpoint modelSong) {
	if (modelSong.flasToLoad != null && modelSong.flasToLoad.Length > 0) {
		for (int i = 0; i < modelSong.flasToLoad.Length; i++)
			UI_LoadingWithTips.unloadModelFla(modelSong.flasToLoad[i]);
	}
	// The asset bundle is unloaded before the song drops its meta data and audio clip.
	AssetManager.UnloadAssetBundle(modelSong.GetAssetBundlePath());
	modelSong.SetMetaSong(null);
	modelSong.SetAudioClip(null);
}


}
