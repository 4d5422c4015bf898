/*
 * Loads a checkpoint's asset bundle, then its audio clip and, for non-story songs, its
 * level-editor file, storing each on the model. The async path holds the end callback until both
 * required assets are present. Whichever handler runs second sees the other's value on the model,
 * calls the callback and clears it so it fires once. Story songs need only the audio.
 * CancelLoading unloads the bundle and drops the callback, so loads that still finish update the
 * model without notifying.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Object = UnityEngine.Object;

public class LogicLoadMetaSongAudioOfModelSong
{
    private ModelStoryCheckpoint modelSong;
    private Callback onEndCallback;

    public LogicLoadMetaSongAudioOfModelSong(ModelStoryCheckpoint m_modelSong)
    {
        modelSong = m_modelSong;
    }

    public void StartLoadingSync()
    {
        // The sync path sets no end callback, so the handlers only store the assets.
        AssetManager.LoadAssetBundleSync(modelSong.GetAssetBundlePath());

        if (!modelSong.isStory)
        {
            Object loadedObj = AssetManager.LoadAssetFromBundleOrResourceSync(modelSong.GetAssetBundlePath(), modelSong.levelEditorFileUrl);
            OnMetaSongLoaded(loadedObj);
        }

        Object loadedSong = AssetManager.LoadAssetFromBundleOrResourceSync(modelSong.GetAssetBundlePath(), modelSong.mp3Url);
        OnSongLoaded(loadedSong);
    }

    public void StartLoading(Callback callbackOnEnd)
    {
        AssetManager.LoadAssetBundle(modelSong.GetAssetBundlePath(), new Callback<Callback>(OnBundleComplete, callbackOnEnd));
    }

    public void CancelLoading()
    {
        AssetManager.UnloadAssetBundle(modelSong.GetAssetBundlePath());
        onEndCallback = null;
    }

    private void OnBundleComplete(Callback onEnd)
    {
        onEndCallback = onEnd;

        if (!modelSong.isStory)
        {
            AssetManager.LoadAssetFromBundleOrResource(modelSong.GetAssetBundlePath(), modelSong.levelEditorFileUrl, new Callback<Object>(OnMetaSongLoaded));
        }
        
        AssetManager.LoadAssetFromBundleOrResource(modelSong.GetAssetBundlePath(), modelSong.mp3Url, new Callback<Object>(OnSongLoaded));
    }

    private void OnMetaSongLoaded(Object loadedMetasong)
    {
        modelSong.SetMetaSong(loadedMetasong);

        if (modelSong.audioClip != null && onEndCallback != null)
        {
            onEndCallback.call();
            onEndCallback = null;
        }
    }

    private void OnSongLoaded(Object loadedSong)
    {
        modelSong.SetAudioClip(loadedSong);

        if (modelSong.isStory || modelSong.metaSong != null)
        {
            if (onEndCallback != null)
            {
                onEndCallback.call();
                onEndCallback = null;
            }
        }
    }
}
