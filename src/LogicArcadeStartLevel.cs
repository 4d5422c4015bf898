/*
 * Runs the arcade start of a level: start spawns heroes, showCredits builds a credits UI that
 * destroy tears down if it is still alive, and startLevel turns off the new-player cinematic in
 * party mode and then activates ribbons. initLevel wires a checkpoint into the actor: song model,
 * game result, dynamic music and an enemy creator fed by that music, followed by resets of
 * invincibility, end-level and checkpoint state.
 */
using UnityEngine;

/// <summary>
/// Arcade start-level flow: in-game credits, hero spawn, ribbon activation.
/// </summary>
public class LogicArcadeStartLevel : LogicStartLevel
{
	public ActorArcadeLevelLogic actorArcadeLogic;
	UI_InGameCredits uiCredits;

	public LogicArcadeStartLevel(ActorArcadeLevelLogic pActorArcade) : base(pActorArcade)
	{
		actorArcadeLogic = pActorArcade;
	}

	public override void destroy()
	{
		base.destroy();
		if (uiCredits == null) return;
		if (uiCredits.destroyed) return;
		uiCredits.destroy();
	}

	public override void showCredits()
	{
		uiCredits = new UI_InGameCredits(actorNormalLogic.metaSong.modelSong, null);
	}

	public override void start()
	{
		base.start();
		actorNormalLogic.logicPlayers.createHeroesAccordingToPlayers(false, false);
	}

	public override void startLevel()
	{
		base.startLevel();
		checkToRemoveCinematicOnNewPlayer();
		actorArcadeLogic.ActivateRibbons();
	}

	private void checkToRemoveCinematicOnNewPlayer()
	{
		if (!actorArcadeLogic.isParty) return;
		if (actorNormalLogic.logicCheckForNewPlayers == null) return;
		actorNormalLogic.logicCheckForNewPlayers.playCinematicOnAdd = false;
	}

	public override void initLevel(ModelStoryCheckpoint modelSong)
	{
		// A NULL checkpoint leaves the level untouched.
		if (modelSong.isNull) return;

		// Rewind callbacks from the previous song are dropped before the new song is set up.
		actorArcadeLogic.logicRewindMusic.callbackAfterRewind.clear();
		actorArcadeLogic.metaSong = modelSong.metaSong;
		actorArcadeLogic.metaSong.modelSong = modelSong;
		actorArcadeLogic.CreateGameResult(modelSong);
		actorArcadeLogic.music = JukeBox.loadDynamicMusic(modelSong.audioClip);
		actorArcadeLogic.CreateSpawnCreator();
		actorArcadeLogic.logicEnemyCreator.sfxView = actorArcadeLogic.music.sfxViewDynamic;
		// The enemy creator is moved to the music's start and stopped, so it does not run ahead of
		// the level start.
		actorArcadeLogic.logicEnemyCreator.putMusicTo(0);
		actorArcadeLogic.logicEnemyCreator.stop();
		actorArcadeLogic.logicPlayers.makeAllPlayersInvincible(false);
		actorArcadeLogic.logicArcadeEndLevel.reset();
		actorArcadeLogic.logicCheckPoint.reset();
	}
}
