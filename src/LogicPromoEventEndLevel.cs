/*
 * Plays the promo level outro and then leaves the level. Finishing the last checkpoint hides the
 * triangle. Chained timed callbacks then play a sound and an animation, spawn a wall effect,
 * remove the players, and finally unload the level and open the end-demo screen or the promo map.
 * fadeWhiteToEndDemo is a shorter path to the end-demo screen, which the promo rewind logic uses
 * on game over.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using CallbackTimerEffect = Assets.src.com.galdetra.effect.CallbackTimerEffect;

public class LogicPromoEventEndLevel : LogicEndLevel
{
    private ActorPromoEventLevelLogic actorDemoEventLogic;
    /// <summary>
    /// Set to PLAYER_1 in onEndSound and passed to triggerComplete in toMap.
    /// </summary>
    private ModelPlayer modelPlayerWinner;

    public LogicPromoEventEndLevel(ActorPromoEventLevelLogic pActorNormalLevel) : base(pActorNormalLevel) {
        actorDemoEventLogic = pActorNormalLevel;
    }

    public override void toMap() {
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync (actorDemoEventLogic.modelSong);
        MainGame.instance.gameSceneManager.destroyScene();
        actorDemoEventLogic.metaGameResult.triggerComplete(modelPlayerWinner);
		// Only the PROMO_4 song leads to the end-demo screen; any other song returns to the promo
		// map.
		if (hasToGoToEndDemoUI ()) {

			new UI_EndDemo ();

		} else {
            new UI_Map(ModelMapEnum.MAP_PROMO_EVENT);
            EffectFlashColor.create (0xFFFFFF, 60);
		}
    }

    public override void onCompleteLastCheckpoint()
    {
        base.onCompleteLastCheckpoint();
        ((DisplayObject)triangle.renderComponent.animView.anim).visible = false;
        triangle.circleColComponent.enabled = false;
        CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback(transitionToMap), 2000f,true);
    }

    private void transitionToMap()
    {
        JukeboxSfxComponent jukebox =  JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_TUTO);
        int timeBefore = 3000;
		float fullFrame = 4100f;
        jukebox.sfxView.volume = 0f;
        jukebox.sfxView.refresh();
        jukebox.fadeTo(1f, 120);
        // Taking 4100 as the full length, playback starts at 4100 - 3000 = 1100, so only the last
        // 3000 play while the volume fades up from 0.
        jukebox.sfxView.startTime = fullFrame - timeBefore;
        jukebox.sfxView.stop();
        jukebox.sfxView.play();

        GameEffect gameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM,0,0);
        float timeFinal = 2250f;
        // The fps is scaled so the animation lasts timeBefore: 2250 / 3000 × 60 = 45 fps. An
        // animation that lasts 2250 at 60 fps therefore lasts 3000, ending with the sound and the
        // onEndSound wait.
        gameEffect.renderComponent.animView.fps = (timeFinal / timeBefore) * 60f;

        CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback(onEndSound), timeBefore,true);
    }

    private void onEndSound()
    {
		ModelColor currentStageColor = actorDemoEventLogic.fxBackground.modelBackGround.stageColor;
		Actor wall = FxConstructionWallAnim.createWallFx(ModelPlayerEnum.PLAYER_1,0,0, currentStageColor);
        wall.px = CameraFlash.mainCamera.boundsFOV.left;
		wall.py = CameraFlash.mainCamera.boundsFOV.top;

		// The explode component may be absent; when present, it is switched to its end-level
		// behaviour.
		LogicConstructionExplode logicConstructionExplode = wall.getComponent(typeof(LogicConstructionExplode)) as LogicConstructionExplode;
		if (logicConstructionExplode != null){
			logicConstructionExplode.setForEndLevel();
		}

        actorDemoEventLogic.fxBackground.setBackground(ModelBackGroundEnum.WHITE);
        actorDemoEventLogic.logicPlayers.destroyAllPlayers();
		modelPlayerWinner = ModelPlayerEnum.PLAYER_1;
		// toMap runs 1500 later on the level logic actor, after the players are gone and the
		// winner is set.
		CallbackTimerEffect.addWaitCallFctToActor(actorDemoEventLogic, toMap, 1500f,true);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT);
    }

    public void fadeWhiteToEndDemo()
    {
        EffectFlashColorFadeIn.create(0x0, 60, new Callback(onFadeWhiteToEndDemo));
        JukeBox.fadeAllMusicToDestroy(120);
    }

    private void onFadeBlackToMenu()
    {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorDemoEventLogic.modelSong);
        MainGame.instance.gameSceneManager.destroyScene();
        UI_MainMenu_Intro.loadAndCreateIntro();
    }

    private void onFadeWhiteToEndDemo()
    {
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorDemoEventLogic.modelSong);
        MainGame.instance.gameSceneManager.destroyScene();
        new UI_EndDemo();
    }

	private bool hasToGoToEndDemoUI(){
		if (actorDemoEventLogic.metaSong.modelSong.isEquals ((ModelBase) ModelStoryCheckpointEnum.PROMO_4))
				return true;
		return false;
	}

}
