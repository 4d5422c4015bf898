/*
 * Handles a player death in one of two ways. rewindMusic either attaches a SlowDownMusic slow-down
 * and rewind to the level actor or, once rewinds run out, starts the game-over sequence. Both
 * rewind paths first destroy items, disable the enemy creator, checkpoint logic and new-player
 * check, and set _isRewinding so that further calls are ignored. When SlowDownMusic finishes, it
 * calls afterRewind or afterRewindToRestart. These re-enable those components, move the music back
 * to the last checkpoint, recreate heroes and clear _isRewinding. Game over is a chain:
 * onGameOver, then createGameOverSong after a game-speed wait of 120, then toGameOver when the
 * fade-in effect ends.
 */
using UnityEngine;

/// <summary>
/// game logic about the rewind music
/// </summary>
public class LogicRewindMusic : ActorComponent
{

public ActorNormalLevelLogic actorNormalGame;
public CallbackGroup callbackOnRewind = new CallbackGroup();
public CallbackGroup callbackAfterRewind = new CallbackGroup();
private JukeboxDynamicMusicComponent musicGameOver;
public int rewindLeft;
public bool infiniteRewind;
private bool _isRewinding;

public LogicRewindMusic(ActorNormalLevelLogic pActorNormalGame)
{
	actorNormalGame = pActorNormalGame;
}

public virtual void rewindMusic() {
	if (_isRewinding) return;
	MainGame.instance.gameSceneManager.gameScene.itemManager.destroy();
	actorNormalGame.logicEnemyCreator.enabled = false;
	actorNormalGame.logicCheckPoint.enabled = false;
	if (actorNormalGame.logicCheckForNewPlayers != null)
		actorNormalGame.logicCheckForNewPlayers.enabled = false;

	// Game over happens on the death that uses the last rewind. With rewindLeft 3 the player gets
	// a rewind (leaving 2), another (leaving 1), and the third death goes here. rewindLeft is
	// handed to SlowDownMusic before the decrement below, so that effect shows rewindLeft-1.
	if (rewindLeft <= 1 && !infiniteRewind)
	{
		onGameOver();
	}
	else
	{
		SlowDownMusic speedDown = SlowDownMusic.addToActor(actorNormalGame, new Callback(afterRewind), rewindLeft, actorNormalGame.music);
		speedDown.showLives = !infiniteRewind;
		RegisterManager.instance.numRewind++;
	}
	
	EffectFlashColor.create(0xD70153, 60).useGameSpeed = false;
	actorNormalGame.metaGameResult.deaths++;
	// Decremented on both paths. With infiniteRewind set it keeps dropping, but the check above
	// ignores it.
	rewindLeft--;
	
	// Set after the branch, so the rewind and game-over paths both block re-entry. afterRewind
	// clears it.
	_isRewinding = true;
	callbackOnRewind.call();
}

public virtual void rewindMusicToRestart() {
	if (_isRewinding) return;
	MainGame.instance.gameSceneManager.gameScene.itemManager.destroy();
	actorNormalGame.logicEnemyCreator.enabled = false;
	actorNormalGame.logicCheckPoint.enabled = false;
	if (actorNormalGame.logicCheckForNewPlayers != null)
		actorNormalGame.logicCheckForNewPlayers.enabled = false;

	// Unlike rewindMusic, this path always rewinds whatever rewindLeft holds, and it neither
	// decrements it nor counts a death. isRestarting makes SlowDownMusic use its short timing.
	SlowDownMusic speedDown = SlowDownMusic.addToActor(actorNormalGame, new Callback(afterRewindToRestart), rewindLeft, actorNormalGame.music);
	speedDown.isRestarting = true;

	EffectFlashColor.create(0xD70153, 60).useGameSpeed = false;
	
	_isRewinding = true;
	callbackOnRewind.call();
}

public virtual void onGameOver() {
	SlowDownMusicToGameOver.addToActor(actorNormalGame, actorNormalGame.music);
	CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, createGameOverSong, 120, false);
	actorNormalGame.ui.viewProgress.animOutro();
}

private void createGameOverSong() {
	ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.MUSIC_GAMEOVER;
	AudioClip soundClip = Resources.Load("Song/" + modelSong.mp3Url) as AudioClip;

	musicGameOver = JukeBox.loadDynamicMusic(soundClip);
	musicGameOver.fadeTo(1, 120);
	musicGameOver.sfxViewDynamic.volume = 0;
	musicGameOver.play();
	// toGameOver runs when this fade-in ends. The effect is not tied to game speed, which may
	// still be altered.
	EffectFlashColorFadeIn fx = EffectFlashColorFadeIn.create(0, 60, new Callback(toGameOver));
	fx.relativeToGameSpeed = false;
}

// fade out sequence for game over screen.
private void toGameOver() {
	actorNormalGame.metaGameResult.hasGameOver = true;
	MetaGameProgress.instance.metaStoryProgress.setLastResult(actorNormalGame.metaGameResult);
	EffectFlashColor.create(0x000000, 30);

	// Challenge levels get their own game-over screen. Both screens receive the game-over music
	// and GameOverCallback, which is whatever was assigned to that public field.
	if (actorNormalGame is ActorChallengeLevelLogic)
	{
		new UI_Challenge_GameOver(musicGameOver, GameOverCallback);
	}
	else
	{
		new UI_GameOver(musicGameOver, GameOverCallback);
	}
}
public Callback GameOverCallback;

/// <summary>
/// This is the logic code that is executed after the slow down rewind animation.<br/>
/// <br/>
/// Basically this code resets the music, the enemies and the heroes to the last checkpoint.
/// </summary>
private void afterRewind() {
	actorNormalGame.logicEnemyCreator.destroyAllEnemies(true);
	DangerZone.refreshDangerZone();
	// Enemies are cleared, except flagged ones, before the creator is re-enabled. The creator's
	// music is then moved to 1000 before the last checkpoint, and putMusicTo also re-seeks the
	// spawn index, so spawns from that point on fire again.
	actorNormalGame.logicEnemyCreator.enabled = true;
	// we replace the creator back to the last checkpoint
	actorNormalGame.logicEnemyCreator.putMusicTo(actorNormalGame.logicCheckPoint.lastCheckPoint - 1000);
	// createHeroes if necessary
	actorNormalGame.logicPlayers.createHeroesAccordingToPlayers(false, false);
	// ressurect sound
	actorNormalGame.logicPlayers.playResurrectSound();
	if (actorNormalGame.logicCheckForNewPlayers != null)
		actorNormalGame.logicCheckForNewPlayers.enabled = true;
	
	// Checkpoint logic returns only after the music has moved. _isRewinding is cleared before
	// callbackAfterRewind, so listeners such as refreshHeroLives or the tutorial triangle creator
	// run with the rewind already finished.
	actorNormalGame.logicCheckPoint.enabled = true;
	// no more rewinding
	_isRewinding = false;
	callbackAfterRewind.call();
	if (actorNormalGame.logicCloneOnRewind != null)
		actorNormalGame.logicCloneOnRewind.onRewindFinished();
}
private void afterRewindToRestart() {
	// The checkpoint is reset first, so afterRewind's putMusicTo uses the reset lastCheckPoint.
	// All enemies, flagged ones included, are cleared before afterRewind's own pass that keeps
	// flagged ones.
	actorNormalGame.logicCheckPoint.reset();
	actorNormalGame.logicEnemyCreator.destroyAllEnemies(false);
	afterRewind();
}
public bool isRewinding() {
	return _isRewinding;
}

}
