/// <summary>
/// game logic for starting the level
/// </summary>
public class LogicStartLevel : ActorComponent
{
/// <summary>
/// Starting rewind count for builds without infinite rewinds. A value of 3 gives two rewinds, and
/// the third death triggers game over.
/// </summary>
public const int INITIAL_REWIND_COUNT = 3;
public ActorNormalLevelLogic actorNormalLogic;
/// <summary>
/// Cleared only by playTillItsOverLevelIntro, which stops startLevel from showing the progress UI.
/// </summary>
private bool hasToShowIngameUI = true;
private UI_InGameCredits uiCredits;

#region IActor implementation

public LogicStartLevel(ActorNormalLevelLogic pActorNormal)
{
	actorNormalLogic = pActorNormal;
}

public virtual void initLevel(ModelStoryCheckpoint modelSong)
{ 
	if (modelSong.isNull) return;
	UnityEngine.Debug.Log("initLevel : " + modelSong.id);
	// Loads the song, points the spawn creator's sfxView at it, seeks to 0 and stops. The level is
	// then ready but silent until startLevel plays it.
	JukeboxDynamicMusicComponent sndMusic = JukeBox.loadDynamicMusic(modelSong.audioClip);
	actorNormalLogic.music = sndMusic;
	actorNormalLogic.logicEnemyCreator.sfxView = sndMusic.sfxViewDynamic;
	actorNormalLogic.logicEnemyCreator.putMusicTo(0);
	actorNormalLogic.logicEnemyCreator.stop();
}

public virtual void playLevelIntro()
{
	// Premium builds never run out of rewinds. Other builds get INITIAL_REWIND_COUNT here, and
	// giveBossLives or GiveNormalLives may set it again during the intro.
	if (VersionInfo.isVersionType(VersionInfo.VersionType.PREMIUM)) {
		actorNormalLogic.logicRewindMusic.infiniteRewind = true;
	}else {
		SetInitialRewinds();
	}
	// Premium with the CHRONOS soundtrack shows the tutorial first and chooses the specific intro
	// only when it ends.
	if (VersionInfo.isVersionType(VersionInfo.VersionType.PREMIUM) && actorNormalLogic.modelSong.modelSoundTrack.id == ModelSoundTrackEnum.CHRONOS.id) {
		UI_Tutorial.showTuto(new Callback(OnTutorialOver));
	}else {
		checkForSpecificLevelIntro();
	}
	
	CheckPoint.showCheckpointTuto = MetaGameProgress.instance.IsEmpty();
	MetaGameProgress.instance.numPlay++;
	// These counters go up as soon as the intro starts. Heroes are created now for every track
	// except TILL_ITS_OVER.
	actorNormalLogic.metaLevelProgress.numTries++;
	
	//only necessary if you didn't enter tillItsOver
	if (!isTillItsOver())
		actorNormalLogic.logicPlayers.createHeroesAccordingToPlayers(false, false);
}
private void OnTutorialOver() {
	checkForSpecificLevelIntro();
}

public void playLevelWithoutIntro()
{
	// Starts the level after a wait of 120, with no credits and no lives top-up, so rewindLeft
	// keeps its current value.
	playWithoutIntro();
	
	CheckPoint.showCheckpointTuto = MetaGameProgress.instance.IsEmpty();
	MetaGameProgress.instance.numPlay++;
	actorNormalLogic.logicPlayers.createHeroesAccordingToPlayers(false, false);
	actorNormalLogic.metaLevelProgress.numTries++;
}

protected void checkForSpecificLevelIntro()
{
	// Checks run in priority order: the promo long-live intro, then TILL_ITS_OVER, then the normal
	// intro. Only the normal branch grants lives here, and boss levels get them after a wait of
	// 120. The long-live intro grants them on its own schedule, and TILL_ITS_OVER does not grant
	// them at all.
	if (hasToBeDanimalIntro())
	{
		playDanimalLongLiveIntro();
	}
	else if (hasToBeTillItsOverIntro())
	{
		playTillItsOverLevelIntro();
	}
	else
	{
		playNormalLevelIntro();
		if (IsBossLevel())
		{
			CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback(giveBossLives), 120);
		}
		else
		{
			GiveNormalLives();
		}
	}
}

protected virtual bool hasToBeDanimalIntro()
{
	// The debug flag forces this intro on every level. Otherwise it needs the
	// LONG_LIVE_THE_NEW_FRESH track, a first try and a promo build.
	if(VersionInfo.DEBUG_ALWAYS_INTRO_PROMO_LONGLIVE)
		return true;
	if (!isDanimalLevel()) 	return false;
	//We don't see the cutescene if we already tried the level
	if (!actorNormalLogic.metaLevelProgress.isFirstTry()) return false;
	//only in the promo version
	if (!VersionInfo.isPromoVersionType()) return false;
	return true;
}
protected virtual bool hasToBeTillItsOverIntro() {
	if (!isTillItsOver())return false;
	return true;
}
private bool isDanimalLevel() {
	return actorNormalLogic.metaLevelProgress.modelSong.modelSoundTrack.isEquals(ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH);
}
private bool isTillItsOver() {
	return actorNormalLogic.metaLevelProgress.modelSong.modelSoundTrack.isEquals(ModelSoundTrackEnum.TILL_ITS_OVER);
}

private bool IsBossLevel()
{
	return actorNormalLogic.metaLevelProgress.modelSong.isBossBattle();
}

private void playWithoutIntro() {
	CallbackWaitEffect.addWaitCallFctToActor(actorNormalLogic, startLevel, 120);
}
private void playNormalLevelIntro() {
	CallbackWaitEffect.addWaitCallFctToActor(actorNormalLogic, showCredits, actorNormalLogic.levelStartShortDelayShowCredits);
	CallbackWaitEffect.addWaitCallFctToActor(actorNormalLogic, startLevel, actorNormalLogic.levelStartShortDelay);
}
private void playTillItsOverLevelIntro() {
	//Must be called about the same time that MusicLayerManager.onEnteredFinalChrono()
	FxBossFinal3Intro.create();
	// Hides the progress UI and starts the level at once, with no delayed credits or lives.
	hasToShowIngameUI = false;
	startLevel();
}
private void playDanimalLongLiveIntro()
{	
	// Three texts appear at waits of 120, 330 and 540. Credits, boss lives and the lives flash all
	// come together at 740, and the level starts at levelStartLongDelay + 80.
	CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback<string>(showTxt, TextFactory.BOSS_1_TXT_1.getText()), 120);
	CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback<string>(showTxt, TextFactory.BOSS_1_TXT_2.getText()), 330);
	CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback<string>(showTxt, TextFactory.BOSS_1_TXT_3.getText()), 540);
	CallbackWaitEffect.addWaitCallFctToActor(actorNormalLogic, showCredits, 740);
	CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback(giveBossLives), 740);
	CallbackWaitEffect.addWaitCallbackToActor(actorNormalLogic, new Callback(animMoreLives), 740);
	CallbackWaitEffect.addWaitCallFctToActor(actorNormalLogic, startLevel, actorNormalLogic.levelStartLongDelay+80);
}

public void showTillItsOverCredits()
{
	showCredits();
}

protected virtual void SetInitialRewinds() {
	actorNormalLogic.logicRewindMusic.rewindLeft = INITIAL_REWIND_COUNT;
}
private void giveBossLives()
{
	// Each call adds another refreshHeroLives listener to callbackAfterRewind, so lives are
	// refreshed after every rewind. Rewinds are reset through the overridable SetInitialRewinds
	// before the first refresh.
	actorNormalLogic.logicRewindMusic.callbackAfterRewind.addCallback(new Callback(refreshHeroLives));
	SetInitialRewinds();
	refreshHeroLives();
}
private void GiveNormalLives()
{
	actorNormalLogic.logicRewindMusic.callbackAfterRewind.addCallback(new Callback(refreshHeroLives));
	SetInitialRewinds();
	refreshHeroLives();
}

public void refreshHeroLives()
{
	actorNormalLogic.logicPlayers.refreshPlayersLives();
}
private void animMoreLives()
{
	JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
	EffectFlashColor.create(0x00F6FC,15);
}
private void showTxt(string str) {
	FxTextOnBottom bottom2 = new FxTextOnBottom();
	// Reuses the TEXT_ON_BOTTOM spawn effect by building a MetaSpawn at time 0 that carries the
	// string under the TEXT key.
	MetaSpawn spawn = MetaSpawn.createInTime(ModelSpawnEnum.TEXT_ON_BOTTOM, 0);
	spawn.metaParams.setStringToKey(ModelParamEnum.TEXT, str);
	bottom2.initWithMetaspawn(spawn);
}

public virtual void showCredits()
{
	uiCredits = new UI_InGameCredits(actorNormalLogic.metaSong.modelSong, null);
}
public virtual void startLevel()
{
	if(actorNormalLogic.logicCheckForNewPlayers != null)
		actorNormalLogic.logicCheckForNewPlayers.playCinematicOnAdd = true;
	actorNormalLogic.fxBackground.onLevelStart();
	// metaSong is assigned before play because play walks metaSong.allSpawnsInOrder. putMusicTo(0)
	// then restarts from the beginning, whatever position play used.
	actorNormalLogic.logicEnemyCreator.metaSong = actorNormalLogic.metaSong;
	actorNormalLogic.logicEnemyCreator.enabled = true;
	actorNormalLogic.logicEnemyCreator.play();
	actorNormalLogic.logicEnemyCreator.putMusicTo(0);
	if (hasToShowIngameUI)
		showUIProgress();
	MetaGameProgress.instance.metaStats.addNewGameWithxPlayers(actorNormalLogic.logicPlayers.getNumNotDestroyed());
}

private void showUIProgress(){
	actorNormalLogic.ui.startProgressIntro();
	actorNormalLogic.ui.refresh();
}

public override void destroy()
{
	base.destroy();
	// uiCredits stays null if showCredits never ran. Credits already destroyed are left alone.
	if (uiCredits == null) return;
	if (uiCredits.destroyed) return;
	uiCredits.destroy();
}

#endregion
}
