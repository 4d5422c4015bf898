/*
 * Song vote screen for a challenge level. After 500 units a select-your-beat overlay plays; when
 * it finishes, each of the three songs is previewed in turn and then a vote timer starts. While
 * the timer runs, update keeps playing the song whose spot holds a majority of heroes. When the
 * timer completes, stopVotes registers the votes once, and showWinner later animates the winner
 * out. The screen destroys itself once its root clip reaches its last frame and all three song
 * views are out.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
using flash.display;

public class UI_VoteSongs:UIBase{
	ViewSongVote viewSongVote1;
	ViewSongVote viewSongVote2;
	ViewSongVote viewSongVote3;

	ViewSongVoteTimer viewSongVoteTimer;
	ActorChallengeLevelLogic actorLogicChallenge;

	LogicGotoFrame logiciGotoFrame;

	public Callback callbackOnClose;

	public UI_VoteSongs(ActorChallengeLevelLogic pActorLogicChallenge):base(ModelFlashAnimationEnum.UI_VOTE_SONG_ANIM){
		actorLogicChallenge = pActorLogicChallenge;
		renderComponent.animView.stop ();
		viewSongVoteTimer = new ViewSongVoteTimer(this,timerMc);
		viewSongVote1= new ViewSongVote(this,songMc1,actorLogicChallenge.logicChallengeVote);
		viewSongVote2= new ViewSongVote(this,songMc2,actorLogicChallenge.logicChallengeVote);
		viewSongVote3= new ViewSongVote(this,songMc3,actorLogicChallenge.logicChallengeVote);

		// endTimerMc starts hidden on frame 1; animEndTimer later sends it to its last frame when
		// voting stops.
		logiciGotoFrame = addComponent (new LogicGotoFrame (1,endTimerMc)) as LogicGotoFrame;
		logiciGotoFrame.frame = 1;
		logiciGotoFrame.invisibleOnFirstFrame = true;
		logiciGotoFrame.quickGoto ();
		endTimerMc.visible = false;


		viewSongVote1.modelSong = actorLogicChallenge.logicChallengeVote.CurrentSongVote1;
		viewSongVote2.modelSong = actorLogicChallenge.logicChallengeVote.CurrentSongVote2;
		viewSongVote3.modelSong = actorLogicChallenge.logicChallengeVote.CurrentSongVote3;

		viewSongVote1.metaSongVoteAnim.setForSong1 ();
		viewSongVote2.metaSongVoteAnim.setForSong2 ();
		viewSongVote3.metaSongVoteAnim.setForSong3 ();

		logicSpawn = new LogicVotePreviewEffect (this);
		addComponent (logicSpawn);
		refresh ();
		float delay = 500;
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(showFXToVote), delay);
	}

	/// <summary>
	/// Spacing between consecutive song previews; startPresentSong adds it to a running delay.
	/// </summary>
	private int previewTime = 2000;
	/// <summary>
	/// Set when the select-your-beat overlay calls back; canSkip refuses debug skips before then.
	/// </summary>
	private bool hasSelectYourBeatFxFinished;
	private bool hasStoppedVotes;
	private UI_SelectYourBeat m_selectBeatUI;


	private void startPresentSong()
	{
		m_selectBeatUI = null;
		hasSelectYourBeatFxFinished = true;
		int time = 500;
		// Delays accumulate because each += is evaluated before its call: song 1 at 500, song 2 at
		// 2500, song 3 at 4500 and startVote at 6500.
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<ViewSongVote>(startSongIntro,viewSongVote1), time);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<ViewSongVote>(startSongIntro,viewSongVote2),  time+=previewTime);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<ViewSongVote>(startSongIntro,viewSongVote3),  time+=previewTime);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(this, startVote, time+=previewTime);
	}

	internal void pause(){
		// pause disables this actor and freezes the music, the preview, the child clips and the
		// timer; unpause reverses each step.
		this.enabled = false;
		actorLogicChallenge.logicChallengeMusicLoop.pause();
		logicSpawn.pause();
		visual.SetSkipEnterFrameRecur(true);
		viewSongVoteTimer.pause ();
	}
	internal void unpause(){
		this.enabled = true;
		actorLogicChallenge.logicChallengeMusicLoop.unpause ();
		logicSpawn.unpause();
		visual.SetSkipEnterFrameRecur(false);
		viewSongVoteTimer.unpause ();
	}

	private bool canSkip(){
		// A debug skip needs a debug build, a finished overlay and a match that is not online.
		if (!VersionInfo.isDebug)return false;
		if (!hasSelectYourBeatFxFinished)return false;
		if (actorLogicChallenge.isMultiplayerOnline ())return false;
		return true;
	}

	private bool skipInput(){
		if (KeyManager.IsKeyPressed(Keyboard.F2)) {
			if (!canSkip())return false;
			return true;
		}
		return false;
	}

	internal void animBeatBig (){
		// Beat pulses show only while voting, and only on spots held by a majority of heroes.
		if (!viewSongVoteTimer.isTimerRunning()) {
			return;
		}
		if (viewSongVote1.isMajorityOfHeroInSpot()) {
			viewSongVote1.animBeatBig ();
		}
		if (viewSongVote2.isMajorityOfHeroInSpot()) {
			viewSongVote2.animBeatBig ();
		}
		if (viewSongVote3.isMajorityOfHeroInSpot()) {
			viewSongVote3.animBeatBig ();
		}
	}

	internal void animBeatMedium (){
		if (!viewSongVoteTimer.isTimerRunning()) {
			return;
		}
		if (viewSongVote1.isMajorityOfHeroInSpot()) {
			viewSongVote1.animBeatMedium ();
		}
		if (viewSongVote2.isMajorityOfHeroInSpot()) {
			viewSongVote2.animBeatMedium ();
		}
		if (viewSongVote3.isMajorityOfHeroInSpot()) {
			viewSongVote3.animBeatMedium ();
		}
	}

	public override void destroy () {
		base.destroy ();
		if (callbackOnClose != null)callbackOnClose.call ();
		viewSongVote1.destroy ();
		viewSongVote2.destroy ();
		viewSongVote3.destroy ();
		if (m_selectBeatUI != null && !m_selectBeatUI.destroyed)
		{
			m_selectBeatUI.destroy();
			m_selectBeatUI = null;
		}
	}

	void startSongIntro (ViewSongVote v) {
		// An intro scheduled to fire after voting has started or ended does nothing, so an F2 skip
		// cancels the remaining previews.
		if (viewSongVoteTimer.isTimerRunning ())return;
		if (viewSongVoteTimer.isTimerCompleted ())return;
		setAllToIdle();
		v.setIntro ();
		logicSpawn.fadeToStop (30);
		logicSpawn.play (v.modelSong);
	}

	public override void update () {
		base.update ();
		// stopVotes runs once after completion; later updates skip it.
		if (viewSongVoteTimer.isTimerCompleted ()) {
			if (!hasStoppedVotes) stopVotes ();
		} else if(viewSongVoteTimer.isTimerRunning ()){
			checkToPlayWinningSong ();
		} else {
			// Before voting starts, F2 jumps straight to the vote; the return skips the destroy
			// check for this frame.
			if (skipInput ()) {
				startVote ();
				return;
			}
		}
		if (hasToDestroy ()) {
			destroy ();
		}
	}


	private void checkToPlayWinningSong () {
		if (skipInput ()) {
			// F2 during voting finishes the timer at once; the next update then stops the votes.
			viewSongVoteTimer.quickComplete ();
			return;
		}
		// Defaults to song 1, and later spots override earlier ones, so with majorities in spots 1
		// and 3, song 3 plays. This runs on every update while the timer runs.
		ModelStoryCheckpoint winnerModel = viewSongVote1.modelSong;
		if (viewSongVote1.isMajorityOfHeroInSpot ()) {
			winnerModel = viewSongVote1.modelSong;
		}
		if (viewSongVote2.isMajorityOfHeroInSpot ()) {
			winnerModel = viewSongVote2.modelSong;
		}
		if (viewSongVote3.isMajorityOfHeroInSpot ()) {
			winnerModel = viewSongVote3.modelSong;
		}
		logicSpawn.playWinningSong (winnerModel);
	}

	bool hasToDestroy () {
		// Nothing is destroyed until the root clip's current frame reaches its total frame count.
		if (visual.currentFrame < visual.totalFrames) {
			return false;
		}
		if (!viewSongVote1.isOut())return false;
		if (!viewSongVote2.isOut())return false;
		if (!viewSongVote3.isOut())return false;
		return true;
	}

	public void close(ModelStoryCheckpoint modelWinner){
		// Guards the delayed call from showWinner, which can fire after the screen is gone.
		if (destroyed)return;
		ViewSongVote viewWinner = getFromModel (modelWinner);
		viewWinner.animOutLeft ();
	}

	public void setAllToIdle (){
		viewSongVote1.setIntroToIdle ();
		viewSongVote2.setIntroToIdle ();
		viewSongVote3.setIntroToIdle ();
	}

	public LogicVotePreviewEffect logicSpawn;

	private void showFXToVote (){
		m_selectBeatUI = new UI_SelectYourBeat(new Callback(startPresentSong));
		// When the overlay's punch happens, the challenge music loop stops instantly.
		m_selectBeatUI.callbackOnPunch = new Callback(actorLogicChallenge.logicChallengeMusicLoop.stopInstant);
		logicSpawn.fadeToStop (30);
	}

	private void startVote (){
		if (viewSongVoteTimer.isTimerRunning())return;
		if (viewSongVoteTimer.isTimerCompleted ())return;
		setAllToIdle();
		viewSongVote1.startVoting ();
		viewSongVote2.startVoting ();
		viewSongVote3.startVoting ();
		viewSongVoteTimer.startTimer ();
	}
		
	private void stopVotes () {
		// Set first, so the update loop never re-enters this method.
		hasStoppedVotes = true;
		viewSongVoteTimer.simpleTimer.enabled = false;
		actorLogicChallenge.logicChallengeVote.registerVotes();
		viewSongVote1.stopVoting();
		viewSongVote2.stopVoting();
		viewSongVote3.stopVoting();
		animEndTimer ();
		JukeBox.playSound (ModelSoundEnum.ID_SFX_UI_PRESS_START_2);
		JukeBox.playSound (ModelSoundEnum.ID_SFX_BASS_BOOM);
		// This fade is longer than the 30 used between previews.
		logicSpawn.fadeToStop (120);
	}

	public void showWinner (ModelStoryCheckpoint modelSong) {
		viewSongVote1.setWinOrOut (modelSong);
		viewSongVote2.setWinOrOut (modelSong);
		viewSongVote3.setWinOrOut (modelSong);
		// close runs 1500 units after the win or out states are set.
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor (this, new Callback<ModelStoryCheckpoint>(close,modelSong), 1500);
	}

	public void animEndTimer () {
		logiciGotoFrame.setFrameToLast ();
	}

	private ViewSongVote getFromModel (ModelStoryCheckpoint m) {
		// The first view whose song equals m wins; null is returned when none matches.
		if (viewSongVote1.modelSong.isEquals(m))return viewSongVote1;
		if (viewSongVote2.modelSong.isEquals(m))return viewSongVote2;
		if (viewSongVote3.modelSong.isEquals(m))return viewSongVote3;
		return null;
	}

	#region VISUAL GETTERS
	public MovieClip songMc1 => (MovieClip)visual.getChildByName("songMc1");
	public MovieClip songMc2 => (MovieClip)visual.getChildByName("songMc2");
	public MovieClip songMc3 => (MovieClip)visual.getChildByName("songMc3");
	public MovieClip timerMc => (MovieClip)visual.getChildByName("timerMc");
	public MovieClip endTimerMc => (MovieClip)visual.getChildByName("endTimerMc");
	#endregion
}
