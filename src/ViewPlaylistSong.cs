/*
 * One row in the song list. It shows a song's name, artist, world map frame and rank, or its
 * unlock requirement while the song is locked. Lock state and rank come from the NORMAL difficulty
 * arcade progress. The owning list sets modelSong, indexInList and showIndex, then calls refresh,
 * which chooses between the order number and the selected marker. gotoY sets the target of an
 * ease-out effect instead of moving the visual at once.
 */
using System;

public class ViewPlaylistSong : ViewBase
{
    private FlashAnimationView animView;

    public ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.NULL;

    private EffectGotoEaseOutUI gotoEaseOut;

    public ButtonSelectGroup buttonSelectGroup = new ButtonSelectGroup();

    /// <summary>
    /// Position of this song in the list's selection; -1 means the song is not selected.
    /// </summary>
    public int indexInList = -1; // dont show index if -1

    public bool showIndex = true;

    public const string SECRET_TEXT = "???";


    public ViewPlaylistSong(Actor pActor, DisplayObjectContainer pVisual, bool pShowSongSelected, ModelFlashAnimation iSongViewVisual) : base(pActor, pVisual)
    {
        // The animation instance becomes the visual, so every child getter below reads from it and
        // not from pVisual.
        animView = new FlashAnimationView(pVisual);
        animView.setAnim(iSongViewVisual);
        setVisual(animView.anim);
        mapMc.gotoAndStop(1);
        rankMc.gotoAndStop(1);

        // Eases the visual on y with factor 0.2 and threshold 1 toward the position that gotoY
        // sets.
        gotoEaseOut = EffectGotoEaseOutUI.addToActor(screen, 0, 0, visual);
        gotoEaseOut.ease.y = 0.2f;
        gotoEaseOut.threshold = 1;

        if (songSelected != null)
            songSelected.visible = pShowSongSelected;
    }

    /// <summary>
    /// animView is released once and set to null, so a second destroy skips it.
    /// </summary>
    public override void destroy()
    {
        base.destroy();

        if (animView != null)
        {
            animView.destroy();
            animView = null;
        }
        gotoEaseOut.destroyAndRemoveFromActor();
    }

    public ButtonSelect btnSong
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("btnSong");
        }
    }

    public TextField requirementTxt
    {
        get
        {
            return (TextField)btnSong.getChildByName("requirementTxt");
        }
    }

    public TextField artistLockedTxt
    {
        get
        {
            return (TextField)btnSong.getChildByName("artistLockedTxt");
        }
    }

    public TextField artistTxt
    {
        get
        {
            return (TextField)btnSong.getChildByName("artistTxt");
        }
    }

    public TextField nameTxt
    {
        get
        {
            return (TextField)btnSong.getChildByName("nameTxt");
        }
    }

    public MovieClip mapMc
    {
        get
        {
            return (MovieClip)btnSong.getChildByName("mapMc");
        }
    }

    public MovieClip rankMc
    {
        get
        {
            return (MovieClip)btnSong.getChildByName("rankMc");
        }
    }

    public MovieClip orderMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("orderMc");
        }
    }

    public TextField orderTxt
    {
        get
        {
            return (TextField)orderMc.getChildByName("orderTxt");
        }
    }

    public MovieClip songSelected
    {
        get
        {
            return (MovieClip)visual.getChildByName("songSelected");
        }
    }

    public bool isLocked()
    {
        MetaArcadeSongProgress meta = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(ModelGameDifficultyEnum.NORMAL).getSongProgressFromOnModel(modelSong);

        return !meta.isUnlocked();
    }

    public void gotoY(float y)
    {
        gotoEaseOut.gotoPos.y = y;
    }

    public override void refresh()
    {
        base.refresh();

        MetaArcadeSongProgress meta = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(ModelGameDifficultyEnum.NORMAL).getSongProgressFromOnModel(modelSong);

        nameTxt.visible = false;
        artistTxt.visible = false;
        requirementTxt.visible = false;
        artistLockedTxt.visible = false;

        // Locked songs show requirement text in the artist slot and map frame 9 instead of their
        // world frame.
        if (meta.isUnlocked())
        {
            nameTxt.visible = true;
            artistTxt.visible = true;
            mapMc.gotoAndStop(modelSong.getFrameOfWorld());
            artistLockedTxt.text = modelSong.artist;
        } else
        {
            requirementTxt.visible = true;
            artistLockedTxt.visible = true;
            artistLockedTxt.text = meta.modelSong.modelRequirement.getProgressTxt();
            mapMc.gotoAndStop(9);
        }        

        requirementTxt.text = meta.getRequirementStr().ToUpper();

        nameTxt.text = modelSong.name.ToUpper();
        artistTxt.text = modelSong.artist;

        artistTxt.setFontPicking(FontPick.UI);
        nameTxt.setFontPicking(FontPick.UI);


        rankMc.gotoAndStop(meta.modelRank.getRankFrameForPlayer(ModelPlayerEnum.PLAYER_1));

        // The order number is one-based: indexInList 0 shows "1".
        orderTxt.text = (indexInList+1).ToString();
        orderMc.visible = canShowOrder();

        // The selected marker shows only when the order number is hidden and the song is unlocked.
        // Frame 2 marks a song in the selection and frame 1 a song outside it. Example: in a
        // randomized list showIndex is false, so a song at index 2 hides its number and shows the
        // marker at frame 2.
        if (songSelected != null)
        {
            songSelected.visible = !orderMc.visible && !isLocked();

            songSelected.gotoAndStop(isSongSelected()?2:1);
        }
    }

    public bool isSongSelected()
    {
        if (indexInList <= -1)
            return false;

        return true;
    }

    private bool canShowOrder()
    {
        if (indexInList <= -1)
            return false;

        if (!showIndex)
            return false;

        return true;
    }

    /// <summary>
    /// Pulses the order number with scale arguments 3, 3, twice the 1.5 that animIndexChanged uses
    /// when an index shifts.
    /// </summary>
    internal void animAdd()
    {
        EffectScaleBackTo1.addToActorWithSpecificMc(screen, orderMc, 3, 3);
    }

    internal void animIndexChanged()
    {
        EffectScaleBackTo1.addToActorWithSpecificMc(screen, orderMc, 1.5f, 1.5f);
    }

    public void animRandomChanged()
    {
        EffectScaleBackTo1.addToActorWithSpecificMc(screen, songSelected, 2, 2);
        EffectScaleBackTo1.addToActorWithSpecificMc(screen, orderMc, 2, 2);
    }

    /// <summary>
    /// Runs a scale effect at 0.25 and a fade-out on the selected marker when the song leaves the
    /// selection.
    /// </summary>
    internal void animRemoved()
    {
        EffectScaleBackTo1.addToActorWithSpecificMc(screen, songSelected, 0.25f, 0.25f);
        EffectFadeOut.addToActorWithSpecificMc(screen, songSelected, 10,0xFFFFFF);
    }

    /// <summary>
    /// Same progress lookup that isLocked and refresh use, but for a difficulty the caller chooses.
    /// </summary>
    private MetaArcadeSongProgress getFromDiff(ModelGameDifficulty modelDiff)
    {
        return MetaGameProgress.instance.metaArcadeProgress.getFromDiff(modelDiff).getSongProgressFromOnModel(modelSong);
    }
}
