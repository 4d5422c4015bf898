/// <summary>
/// Holds one song's catalogue data: title, difficulty, artist and link, the audio key, the
/// level-file key that also serves as its asset bundle name, its album and an optional set of
/// visuals to load with it. Its predicates classify a track by comparing its id with fixed entries
/// of ModelSoundTrackEnum, so they give meaningful answers only for instances registered there.
/// isUnlockedInPlaylist reads saved arcade progress through MetaGameProgress.instance, which has to
/// exist before that method is called.
/// </summary>
public class ModelSoundTrack : ModelBase
{
    public string name;
    public int difficulty;
    public string artist;
    public string linkToArtist;
    public string mp3Url;
    public string levelEditorFileUrl;

    public ModelSongAlbum modelAlbum;

    public Assets.Plugins.Eldemex.ModelFla[] flasToLoad;

    public ModelSoundTrack(string pName, int pDifficulty, string pArtist, string pLinkToArtist, string pMp3Url , string pLevelEditorFileUrl, ModelSongAlbum pModelAlbum, Assets.Plugins.Eldemex.ModelFla[] i_flasToLoad = null) : base(pName)
    {
        // Only this field is upper-cased; the base constructor receives pName unchanged, so
        // "Cascade" gives name "CASCADE" while the base keeps "Cascade". A null pName makes
        // ToUpper throw.
        this.name                = pName.ToUpper();
        this.difficulty          = pDifficulty;
        this.artist              = pArtist;
        this.linkToArtist        = pLinkToArtist;
        this.mp3Url              = pMp3Url;
        this.levelEditorFileUrl  = pLevelEditorFileUrl;
        this.modelAlbum          = pModelAlbum;
        // Stays null for entries created without extra visuals, so callers have to check it before
        // iterating.
        this.flasToLoad          = i_flasToLoad;
    }

    public bool isSecret()
    {
        if (ModelSoundTrackEnum.MORTAL_KOMBAT.id == this.id)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Eight tracks count as boss battles, each matched by id in turn. A new boss track needs its
    /// own check here, and adding it also makes forceBackgroundAsBlack return true for it.
    /// </summary>
    public bool isBossBattle()
    {
        if (ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH.id == this.id)
        {
            return true;
        }

        if (ModelSoundTrackEnum.BARRACUDA.id == this.id)
        {
            return true;
        }

        if (ModelSoundTrackEnum.NEW_GAME.id == this.id)
        {
            return true;
        }

        if (ModelSoundTrackEnum.CLOSE_TO_ME.id == this.id)
        {
            return true;
        }


        if (ModelSoundTrackEnum.FINAL_BOSS.id == this.id)
        {
            return true;
        }


        if (ModelSoundTrackEnum.DESTROY_ANNIHILATE.id == this.id)
        {
            return true;
        }


        if (ModelSoundTrackEnum.TILL_ITS_OVER.id == this.id)
        {
            return true;
        }


        if (ModelSoundTrackEnum.LYCANTHROPY.id == this.id)
        {
            return true;
        }

        return false;
    }
    public bool forceBackgroundAsBlack()
    {
        if (isBossBattle())
        {
            return true;
        }

        if (ModelSoundTrackEnum.PLESCO_UNLOCKED.id == this.id)
        {
            return true;
        }

        if (ModelSoundTrackEnum.TRY_THIS.id == this.id)
        {
            return true;
        }

        return false;
    }

    internal bool isGreyedOutInPractice()
    {
        if (this.isEquals(ModelSoundTrackEnum.MISSING_SONG))
        {
            return true;
        }

        return false;
    }

    public bool isUnlockedInPlaylist()
    {
        // Only NORMAL difficulty is consulted. The track is first mapped to its story checkpoint,
        // and the song progress stored for that checkpoint decides the result.
        MetaArcadeSongProgress aArcadeSongProgress = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(ModelGameDifficultyEnum.NORMAL).getSongProgressFromOnModel(ModelStoryCheckpointEnum.getFromSoundtrack(this));
        if (aArcadeSongProgress.isUnlocked())
        {
            return true;
        }
        return false;
    }

    internal bool isMissingSong()
    {
        return this.isEquals(ModelSoundTrackEnum.MISSING_SONG);
    }

    public bool isTutorial()
    {
        return this.isEquals(ModelStoryCheckpointEnum.TUTORIAL);
    }

    /// <summary>
    /// The level-file key doubles as the bundle name, e.g. "MUSIC_CASCADE" for CASCADE.
    /// </summary>
    internal string getAssetBundleName()
    {
        return this.levelEditorFileUrl;
    }
}
