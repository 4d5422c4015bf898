/*
 * Models one story checkpoint, a sound track placed on a map, and forwards the track's details
 * through read-only properties. Loaders hand it assets through SetMetaSong, SetAudioClip and
 * setNewSound, and isAssetsLoaded and isMetasongLoaded report on them. The preview sound and
 * preview beat file load lazily from Resources when getPreviewSound is called, and
 * unloadPreviewAssets releases them. The remaining methods pick per-checkpoint display rules by
 * comparing this checkpoint, its map or its track with specific enum entries.
 */
using UnityEngine;
using Assets.Plugins.Eldemex;

public class ModelStoryCheckpoint : ModelBase
{
    /// <summary>
    /// Numeric id kept alongside the string id passed to the base constructor.
    /// </summary>
    public ushort nId;
    public ModelSoundTrack modelSoundTrack;
    public ModelMap map;
    public MetaSong metaSong;
    /// <summary>
    /// Null until SetAudioClip or setNewSound assigns it, and isAssetsLoaded reads it as the loaded
    /// flag for audio.
    /// </summary>
    Sound sound;
    public MetaSong metaSongPreview;
    /// <summary>
    /// A non-null value marks the preview as loaded: it stops a second load and lets
    /// unloadPreviewAssets run.
    /// </summary>
    Sound previewSound;
    public bool isStory;
    public AudioClip audioClip;
    /// <summary>
    /// Starts as the NULL requirement, and isExtra treats any other requirement as an extra
    /// checkpoint.
    /// </summary>
    public ModelRequirement modelRequirement = ModelRequirementLevelEnum.NULL;

    public ModelStoryCheckpoint(ushort pnId, string pId, ModelMap i_Map, ModelSoundTrack i_ModelSoundTrack)
        : base(pId)
    {
        nId = pnId;
        map = i_Map;
        modelSoundTrack = i_ModelSoundTrack;
    }

    /// <summary>
    /// These properties read modelSoundTrack on every access, so they follow whatever track the
    /// checkpoint holds.
    /// </summary>
    public string name { get { return modelSoundTrack.name; } }
    public string artist { get { return modelSoundTrack.artist; } }
    public string linkToArtist { get { return modelSoundTrack.linkToArtist; } }
    public string mp3Url { get { return modelSoundTrack.mp3Url; } }
    public string levelEditorFileUrl { get { return modelSoundTrack.levelEditorFileUrl; } }
    public int difficulty { get { return modelSoundTrack.difficulty; } }
    public ModelSongAlbum modelAlbum { get { return modelSoundTrack.modelAlbum; } }
    public ModelFla[] flasToLoad { get { return modelSoundTrack.flasToLoad; } }

    /// <summary>
    /// The prefix depends on isStory: a story checkpoint gives "music_story/" plus the bundle name,
    /// any other gives "levels/" plus it.
    /// </summary>
    public string GetAssetBundlePath()
    {
        if (isStory)
        {
            return "music_story/" + modelSoundTrack.getAssetBundleName();
        }
        else
        {
            return "levels/" + modelSoundTrack.getAssetBundleName();
        }
    }

    internal bool isMissingSong()
    {
        return modelSoundTrack.isMissingSong();
    }

    /// <summary>
    /// Clearing previewSound lets a later loadSongPreviewSound load the preview again.
    /// </summary>
    public void unloadPreviewAssets()
    {
        if (previewSound != null)
        {
            Resources.UnloadAsset(previewSound.audioClip);
            Resources.UnloadAsset(metaSongPreview);
            previewSound = null;
        }
    }

    /// <summary>
    /// A story checkpoint needs only its sound; any other checkpoint also needs metaSong.
    /// </summary>
    public bool isAssetsLoaded()
    {
        if (!isStory && metaSong == null)
        {
            return false;
        }

        if (sound == null)
        {
            return false;

        }
        return true;
    }

    public bool isMetasongLoaded()
    {
        // A null checkpoint passes as loaded even though it has no meta song.
        if (isNull)
        {
            return true;
        }

        if (metaSong != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A null argument clears the field. An object that is not a MetaSong becomes null through the
    /// cast, so an error is logged and the back-link step is skipped.
    /// </summary>
    public void SetMetaSong(object metaSongObj)
    {
        if (metaSongObj == null)
        {
            metaSong = null;
        }
        else
        {
            metaSong = metaSongObj as MetaSong;

            if (metaSong == null)
            {
                Debug.LogError("No file found at " + levelEditorFileUrl);
                return;
            }

            // Links the meta song back to this checkpoint before RefreshReferences runs.
            metaSong.modelSong = this;
            metaSong.RefreshReferences();
        }
    }

    internal int getFrameOfWorld()
    {
        // The boss check comes before the extra check, so a checkpoint that is both returns 7.
        if (isBossBattle())
        {
            return 7;
        }

        if (isExtra())
        {
            return 8;
        }

        return map.getFrameOfPanel();
    }

    public void SetMetaSongPreview(object metaSongObj)
    {
        if (metaSongObj == null)
        {
            metaSongPreview = null;
        }
        else
        {
            metaSongPreview = metaSongObj as MetaSong;

            if (metaSongPreview == null)
            {
                Debug.LogError("No file found at " + levelEditorFileUrl);
                return;
            }

            metaSongPreview.modelSong = this;
            metaSongPreview.RefreshReferences();
        }
    }

    /// <summary>
    /// A non-AudioClip object still creates a Sound, with a null clip, so isAssetsLoaded then
    /// returns true.
    /// </summary>
    public void SetAudioClip(object audioClipObj)
    {
        if (audioClipObj == null)
        {
            audioClip = null;
            sound = null;
        }
        else
        {
            audioClip = audioClipObj as AudioClip;
            sound = new Sound();
            sound.audioClip = audioClip;
        }
    }

    public void loadSongPreviewSound()
    {
        // Null checkpoints, tracks without an mp3Url and previews that are already loaded all
        // return without touching Resources.
        if (isNull)
            return;

        if (string.IsNullOrEmpty(mp3Url))
            return;

        if (previewSound != null)
            return;

        var audioClip = Resources.Load("SongPreviews/" + mp3Url) as AudioClip;
        // The Sound is created even if the clip did not load, so the next call returns early.
        previewSound = new Sound();
        previewSound.audioClip = audioClip;

        MetaSong metasong = Resources.Load("SongPreviews/beats/preview_" + levelEditorFileUrl) as MetaSong;
        // When the beat file is missing, metaSongPreview keeps its previous value.
        if (metasong != null)
        {
            SetMetaSongPreview(metasong);
        }
    }

    internal bool isAvailableInChallengeAndParty()
    {
        if (isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_2)){
            return false;
        }

        return true;
    }

    public void setNewSound(Sound s)
    {
        sound = s;
    }

    public Sound getSound()
    {
        return sound;
    }

    public Sound getPreviewSound()
    {
        // Each call triggers the lazy load, so callers need no separate load step.
        loadSongPreviewSound();
        return previewSound;
    }

    public int difficultyFrame
    {
        get
        {
            // One above difficulty, for example difficulty 2 gives 3.
            return difficulty + 1;
        }
    }

    public float getLenght()
    {
        return 0;
    }

    public bool isSecret()
    {
        return modelSoundTrack.isSecret();
    }

    internal bool isUnlockedInPlaylist()
    {
        // Unlock state is read from the NORMAL difficulty progress only.
        MetaArcadeSongProgress songProgress = MetaGameProgress.instance
        .metaArcadeProgress.getFromDiff(ModelGameDifficultyEnum.NORMAL)
        .getSongProgressFromOnModel(this);

        if (songProgress.isUnlocked())
            return true;

        return false;
    }

    public bool isBossBattle()
    {
        return modelSoundTrack.isBossBattle();
    }

    public bool isTutorial()
    {
        return isEquals(ModelStoryCheckpointEnum.TUTORIAL);
    }

    public bool canHearPreviewSoundInStory()
    {
        // Only checkpoints on the tutorial map qualify, and the paradise boss is excluded even
        // there.
        if (!map.isEquals(ModelMapEnum.MAP_TUTORIAL))
        {
            return false;
        }

        if (isEquals(ModelStoryCheckpointEnum.PARADISE_BOSS))
        {
            return false;
        }

        return true;
    }

    public bool canShowInfoBoxInStory()
    {
        if (isEquals(ModelStoryCheckpointEnum.PARADISE_BOSS))
        {
            return false;
        }

        if (isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_1))
        {
            return false;
        }

        return true;
    }

    public bool canShowNodeOpeningInStory()
    {
        return true;
    }

    public bool canPlayEnterSongSoundInStory()
    {
        if (isEquals(ModelStoryCheckpointEnum.INDUSTRY_PART3_2))
        {
            return false;
        }

        return true;
    }

    public int getYOffsetOfLevelDetails()
    {
        // The specific checkpoint is checked before the boss case, so INDUSTRY_PART3_2 gets -225
        // even if it is a boss battle.
        if (isEquals(ModelStoryCheckpointEnum.INDUSTRY_PART3_2))
        {
            return -225;
        }

        if (isBossBattle())
        {
            return -125;
        }

        return -100;
    }

    public int getLengthOfSpecialSongManual()
    {
        if (modelSoundTrack.isEquals(ModelSoundTrackEnum.NEW_GAME))
        {
            return 128800;
        }

        if (modelSoundTrack.isEquals(ModelSoundTrackEnum.BARRACUDA))
        {
            return 109000;
        }

        // -1 marks any track other than the two listed.
        return -1;
    }

    public bool isExtra()
    {
        if (modelRequirement.isNull)
        {
            return false;
        }

        return true;
    }

    public bool canDoFxConstructionAnim()
    {
        if (modelSoundTrack.isNull)
        {
            return false;
        }

        return true;
    }

    internal bool isExtraAndLocked()
    {
        // True only for an extra checkpoint whose requirement is not yet satisfied.
        if (!isExtra())
        {
            return false;
        }

        if (modelRequirement.isSatisfied())
        {
            return false;
        }

        return true;
    }

    internal bool isTillItsOver()
    {
        return isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_3);
    }
}
