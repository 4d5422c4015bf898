/*
 * A result screen between playlist songs. It shows playlist progress and the next soundtrack's
 * name. The progress animation starts from frame 179 and ribbons from frame 370. The auto-advance
 * wait grows by 6000 ms and the goto target is frame 480.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


internal class UI_PlaylistResultNotEnd : UI_ChallengeResultBase {

	private ViewPlaylistProgression viewPlaylistProgression;
	private ViewPlaylistSongName viewNextSong;

    public UI_PlaylistResultNotEnd(MetaBeatPointChallengeResult metaChallenge) : base(metaChallenge, ModelFlashAnimationEnum.UI_PLAYLISTRESULT)
    {
		this.viewPlaylistProgression = new ViewPlaylistProgression (this, progressMc);
		viewPlaylistProgression.setMeta (metaChallengeResult);

		this.viewNextSong = new ViewPlaylistSongName (this, nextSongMc);
		viewNextSong.modelSong = metaChallenge.getNextSoundtrack ();
		viewNextSong.refresh ();


		LogicCallbackOnFrame.addCallbackOnFrameOrGreater (this, viewPlaylistProgression.startProgressAnim, 179, visual);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater (this, showRibbons, 370, visual);
		simpleTimer.waitMaxInMs += 6000;
		logicGoto.frame = 480;
    }


    public override void setChallengeLoopMusicToStartAfterDelay(LogicChallengePreviewEffect l)
    {
        base.setChallengeLoopMusicToStartAfterDelay(l);
		// The challenge loop is played directly once frame 13 or later is reached.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater (this, l.playChallengeLoop, 13, visual);
	}

    public MovieClip nextSongMc{ get{ return visual.getChildByName ("nextSongMc") as MovieClip;} }
	public MovieClip progressMc{ get{ return visual.getChildByName ("progressMc") as MovieClip;} }

}
