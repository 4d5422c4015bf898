/*
 * Ends each song of an arcade run and leads into the next one. onCompleteLastCheckpoint is guarded
 * by isGameOver, which reset clears. It fades the music, schedules the unload of the finished
 * song, protects the players, checks ribbons and then branches. Party mode waits and calls
 * onSongEnded directly; playlist mode spawns a triangle whose collection plays effects and then
 * calls onSongEnded. onSongEnded clears song state. In party mode it starts the next song and
 * crowns the top scorers; otherwise it applies XP and shows the result UI, whose callback asks the
 * level for the next song.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Rewired;

public class LogicArcadeEndLevel : LogicEndLevel
{
    public ActorArcadeLevelLogic actorArcadeLogic;
    /// <summary>
    /// The hero whose controls stay disabled from triangle collection until onEndTriangleChallenge.
    /// </summary>
    private Hero heroTriangleCollect;
    /// <summary>
    /// Wall-break effect actor created on collection and broken later by animConstructionBreak.
    /// </summary>
    private Actor fxConstruction;

    public LogicArcadeEndLevel(ActorArcadeLevelLogic pActorArcadeLogic)
        : base(pActorArcadeLogic) {
        actorArcadeLogic = pActorArcadeLogic;
	}

	public void reset() {
		// Clears the guard so the next song's completion is handled again.
		isGameOver = false;
	}

    public override void onCompleteLastCheckpoint(){
		if (isGameOver) {
			return;
		}
		isGameOver = true;

		// The finished song is captured as the callback argument now, because onSongEnded later
		// sets metaSong.modelSong to null.
		JukeBox.fadeAllMusicToDestroy (120);

        // Unload the last song once the music has faded out
        CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor,
            new Callback<ModelStoryCheckpoint>(unloadLastSong, actorArcadeLogic.metaSong.modelSong), 121);

		// Players are resurrected and made invincible and enemy creation is stopped before the end
		// sequence plays.
		actorArcadeLogic.logicPlayers.resurrectAllFromCheckPoint ();
		actorArcadeLogic.logicPlayers.stopInvincibleAll ();
		actorArcadeLogic.logicEnemyCreator.enabled = false;
		actorArcadeLogic.logicPlayers.makeAllPlayersInvincible (true);
		actorArcadeLogic.ui.viewProgress.show (false);
        // Ribbon completion is checked once here, then callbacks are disabled so later events no
        // longer count.
        actorArcadeLogic.ribbonManager.CheckUnlockedRibbons();
        actorArcadeLogic.ribbonManager.DisableCallbacks();
		if (actorArcadeLogic.isParty) {
			// Just raise the crown after the end of the song, in party mode
            CallbackTimerEffect.addWaitCallFctToActor(actor, onSongEnded, 500);
		}
		else
        {
            createTriangle();
		}
	}

    private void unloadLastSong(ModelStoryCheckpoint lastSong)
    {
        // 2 cases :
        // Preview song in arcade, request a new song in playlist, we have to unload the last song
        // Party mode, request a new song, we have to unload the last song
        if (lastSong.isEquals(actorArcadeLogic.getSongToBeLoaded()))
        {
            // Do not unload the song
            return;
        }
        // Remaining enemies are destroyed before the song's assets are unloaded synchronously.
        actorArcadeLogic.logicEnemyCreator.destroyAllEnemies(false);
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(lastSong);
    }

    public void createTriangle()
    {
        triangle = new TriangleToCollect();
        triangle.setForEndLevel();

        // triangle is the inherited field; collection is routed through the parameterless overload
        // below.
        triangle.callbackOnCollect = new Callback(onCollectTriangleChallenge);
    }

    void onCollectTriangleChallenge() {
        onCollectTriangleChallenge(triangle.circleColComponent.hasCollidedWith as Hero);        
    }

    protected void onCollectTriangleChallenge(Hero pHero)
    {
        // Screen-relative coordinates of the hero position the wall-break effect.
        float middleX = pHero.renderComponent.getXRelativeToScreen();
        float middleY = pHero.renderComponent.getYRelativeToScreen();

        // Play wall break FX
        fxConstruction = FxConstructionWallAnim.createWallFxEndChallenge(pHero.modelPlayer, middleX,
                    middleY, 0xFFFFFF);

        heroTriangleCollect = pHero;
        heroTriangleCollect.controlComponent.enabled = false;
        heroTriangleCollect.physicComponent.stopMovement();
        // Play sound with 1 circle animation
        JukeboxSfxComponent sound = JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_CHALLENGE);
        // startTime becomes 4100 - 1983.3334 = 2116.6666, so playback is offset to end 1983.3334
        // before the 4100 mark. The onEndTriangleChallenge timer waits the same span.
        float waitTime = 1983.3334f;

        float pendingSfxEnd = waitTime;

        // The sound starts silent and fades up to full volume over 120.
        sound.sfxView.volume = 0;
        sound.sfxView.refresh();
        sound.fadeTo(1f, 120);

        sound.sfxView.startTime = 4100 - pendingSfxEnd;
        // Stopped and replayed after startTime is set, so playback begins from the new offset.
        sound.sfxView.stop();
        sound.sfxView.play();

        // Play the FX animation on the oval circle (white)
        Actor tempActor = new Actor();
        UIBase.manager.add(tempActor);
        tempActor.renderComponent = RenderComponent.addToActor(tempActor, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM);
        tempActor.px = pHero.px;
        tempActor.py = pHero.py;
        tempActor.renderComponent.animView.fps = 60;
        // The effect actor destroys itself when its animation ends; onEndTriangleChallenge lowers
        // its fps to 30.
        tempActor.renderComponent.animView.addEndCallback(new Callback(tempActor.destroy));
        tempActor.refresh();

        CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<Actor>(onEndTriangleChallenge, tempActor), waitTime);
    }

    void onEndTriangleChallenge(Actor fx) {
        onSongEnded();
        heroTriangleCollect.controlComponent.enabled = true;
        
        fx.renderComponent.animView.fps = 30;
    }

    private void onSongEnded()
    {
        // Song, sfx view and enemies are cleared before the next song is requested.
        actorArcadeLogic.metaSong.modelSong = null;
        actorArcadeLogic.logicEnemyCreator.sfxView = null;
        actorArcadeLogic.logicEnemyCreator.destroyAllEnemies(false);
		actorArcadeLogic.ui.viewProgress.show(false);
        actorArcadeLogic.ResetCameraAndHeroes();
    
		if (actorArcadeLogic.isParty) {
            actorArcadeLogic.PlayNextSong();

            showCrownAnim();
		}
		else {
            // XP is applied before the result UI is built from the same result object.
            actorArcadeLogic.metaBeatChallengeResult.applyXpToProgress();

            // Show UI result
            UI_ChallengeResultBase uiResult = UI_ChallengeResultBase.createResult(actorArcadeLogic.metaBeatChallengeResult);
			uiResult.afterResultCallback = new Callback(afterResultUI);
			uiResult.setChallengeLoopMusicToStartAfterDelay(actorArcadeLogic.logicChallengeMusicLoop);

            // Wait until the UI result transition is finished
            // Before destroying the construction from the top left corner
            CallbackWaitEffect.addWaitCallFctToActor(actor,
                animConstructionBreak,
                13);

            // Level achievements are checked only in playlist mode.
            CheckLevelsAchievements();
		}
    }

    // Crowns remplace the trophies while playing
    private void showCrownAnim()
    {
        MetaBeatPointsResultForOneLevel lastMetaBeatResult = actorArcadeLogic.metaBeatChallengeResult.getLast();

		// With no level result recorded there is nobody to crown.
		if (lastMetaBeatResult == null) {
			return;
		}
        VectorFlash<MetaBeatPointsResultPlayer> bestPlayers = lastMetaBeatResult.getPlayerWithMostBP();

        // Ties crown every player with the most beat points; players with no hero found are
        // skipped.
        for (int i = 0; i < bestPlayers.length; i++)
        {
            ModelPlayer bestOne = bestPlayers[i].modelPlayer;
            Hero hero = actorArcadeLogic.logicPlayers.getPlayer(bestOne);

			if (hero == null) {
				continue;
			}
            hero.heroRenderer.animCrown();
        }
    }

    private void animConstructionBreak()
    {
        if (fxConstruction == null)
        {
            return;
        }
        LogicConstructionExplodeChallenge construction = fxConstruction.getComponent<LogicConstructionExplodeChallenge>();
        if (construction != null)
        {
            construction.playGravOut();
        }
    }

    void afterResultUI() {
        // When every level is complete, PlayNextSong runs at once and fades to the menu if the
        // playlist is empty. Otherwise the select screen calls it, and punching that screen stops
        // the challenge loop music instantly.
        if (actorArcadeLogic.metaBeatChallengeResult.isAllLevelsComplete())
        {
            actorArcadeLogic.PlayNextSong();
        }
        else
        {
            UI_SelectYourBeat uiSelectYourBeat = UI_SelectYourBeat.createLetsgo(new Callback(actorArcadeLogic.PlayNextSong));
            uiSelectYourBeat.callbackOnPunch = new Callback(actorArcadeLogic.logicChallengeMusicLoop.stopInstant);
        }
    }
}
