 /// <summary>
 /// View that shows challenge progress by stopping its clip on the progression frame and filling up
 /// to three song result panels, one per completed challenge song.
 /// </summary>
 public class ChallengeAdvancementView : ViewBase {
	SongResultView songResult_01;
	SongResultView songResult_02;
	SongResultView songResult_Boss;

	public ChallengeAdvancementView(Actor pActor, DisplayObject pVisual, ActorChallengeLevelLogic pChallengeLevelLogic) : base(pActor, pVisual) {
		// The progression value is used directly as the frame to stop on.
		visualMc.gotoAndStop(pChallengeLevelLogic.GetChallengeProgression());

		// Each panel is built only when enough songs are completed and reads the ribbon list at
		// the same index, so that list must be at least as long; the last flag marks the panel
		// matching progression 1, 2 or 3.
		if (pChallengeLevelLogic.ChallengeSongCompleted.Count>0) {
			songResult_01 = new SongResultView(pActor, SongResultView_01);
			songResult_01.SetInfos(pChallengeLevelLogic.ChallengeSongCompleted[0], pChallengeLevelLogic.ChallengeRibbonCompleted[0], pChallengeLevelLogic.GetChallengeProgression() == 1);
		}

		if (pChallengeLevelLogic.ChallengeSongCompleted.Count > 1) {
			songResult_02 = new SongResultView(pActor, SongResultView_02);
			songResult_02.SetInfos(pChallengeLevelLogic.ChallengeSongCompleted[1], pChallengeLevelLogic.ChallengeRibbonCompleted[1], pChallengeLevelLogic.GetChallengeProgression() == 2);
		}

		if (pChallengeLevelLogic.ChallengeSongCompleted.Count > 2) {
			songResult_Boss = new SongResultView(pActor, SongResultView_Boss);
			songResult_Boss.SetInfos(pChallengeLevelLogic.ChallengeSongCompleted[2], pChallengeLevelLogic.ChallengeRibbonCompleted[2], pChallengeLevelLogic.GetChallengeProgression() == 3);
		}
	}

	public override void destroy() {
		base.destroy();
		// Only panels that were created are removed.
		if (songResult_01 != null) songResult_01.destroyAndRemoveFromActor();
		if (songResult_02 != null) songResult_02.destroyAndRemoveFromActor();
		if (songResult_Boss != null) songResult_Boss.destroyAndRemoveFromActor();
	}

	/// <summary>
	/// Child clips are looked up by name on every access.
	/// </summary>
	public MovieClip SongResultView_01 { get { return
			(MovieClip) this.visualMc.getChildByName("SongResultView_01"); } }
	public MovieClip SongResultView_02 { get { return (MovieClip) this.visualMc.getChildByName("SongResultView_02"); } }
	public MovieClip SongResultView_Boss { get { return (MovieClip) this.visualMc.getChildByName("SongResultView_Boss"); } }
}
