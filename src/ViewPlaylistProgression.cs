/// <summary>
/// Shows a playlist result: a progress triangle driven by a LogicGotoFrame on the root clip, with
/// up to four song names beside it. setMeta stores the result and snaps the triangle to the frame
/// that matches how many levels are done. It then fills the four song views from a window of the
/// playlist. startProgressAnim or startProgressAnimNoComplete later push the triangle's target
/// frame forward.
/// </summary>
internal class ViewPlaylistProgression : ViewBase {

    MetaBeatPointChallengeResult metaResult;

    LogicGotoFrame logicProgressTriangle;

    ViewPlaylistSongName viewSong1;
    ViewPlaylistSongName viewSong2;
    ViewPlaylistSongName viewSong3;
    ViewPlaylistSongName viewSong4;

    public ViewPlaylistProgression(Actor uI_PlaylistResult, MovieClip visual) : base(uI_PlaylistResult, visual) {
        // The logic is registered as a component on the actor; quickGoto jumps straight to its
        // current target frame.
        logicProgressTriangle = new LogicGotoFrame(1, visualMc);
        actor.addComponent(logicProgressTriangle);

        viewSong1 = new ViewPlaylistSongName(actor, songMc1);
        viewSong2 = new ViewPlaylistSongName(actor, songMc2);
        viewSong3 = new ViewPlaylistSongName(actor, songMc3);
        viewSong4 = new ViewPlaylistSongName(actor, songMc4);

    }

    internal void quickGoto() {
        this.logicProgressTriangle.quickGoto();
    }

    internal void animDance()
    {
        EffectKickBackUI.addToActor(actor, visual, 0, 0-5);
    }

    public void setMeta(MetaBeatPointChallengeResult pMeta) {
        this.metaResult = pMeta;
        // 198 is the frame for any count other than exactly one or exactly two completed levels;
        // the two checks below override it.
        this.logicProgressTriangle.frame = 198;

        if (pMeta.isOnlyFirstLvlCompleted()) {
            this.logicProgressTriangle.frame = 1;    
        }
        if (pMeta.hasExactlyXLevelCompleted(2)) {
            this.logicProgressTriangle.frame = 99;
        }

        // Snaps to the chosen frame, so the triangle starts from the current progress before any
        // progress animation adds to the target.
        this.logicProgressTriangle.quickGoto();
        // Sets where the four-song window starts, e.g. 5 completed gives offset 2, so songs 2 to 5
        // show; 2 completed gives -1, which is clamped to 0.
        int offset = metaResult.getNumCompleted() - 3;
        if (offset <0 ) {
            offset = 0;
        }
        setSongWithIndexOffset(offset);

    }

    void setSongWithIndexOffset(int offset) {
        viewSong1.modelSong = metaResult.getModelSoundtrackOfIndex(offset+0);
        viewSong2.modelSong = metaResult.getModelSoundtrackOfIndex(offset+1);
        viewSong3.modelSong = metaResult.getModelSoundtrackOfIndex(offset+2);
        viewSong4.modelSong = metaResult.getModelSoundtrackOfIndex(offset+3);


        viewSong1.refresh();
        viewSong2.refresh();
        viewSong3.refresh();
        viewSong4.refresh();
    }

    internal void startProgressAnim() {
        // Adds 98 to the target, e.g. 1 becomes 99 and 99 becomes 197; the no-complete variant
        // below adds only 50.
        this.logicProgressTriangle.frame += 98;
    }

    internal void startProgressAnimNoComplete() {
        this.logicProgressTriangle.frame += 50;
    }

    public MovieClip songMc1
    {
        get
        {
            return visual.getChildByName("songMc1") as MovieClip;
        }
    }

    public MovieClip songMc2
    {
        get
        {
            return visual.getChildByName("songMc2") as MovieClip;
        }
    }

    public MovieClip songMc3
    {
        get
        {
            return visual.getChildByName("songMc3") as MovieClip;
        }
    }

    public MovieClip songMc4
    {
        get
        {
            return visual.getChildByName("songMc4") as MovieClip;
        }
    }

}
