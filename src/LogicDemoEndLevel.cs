/*
 * Loops demo play. Finishing the last checkpoint disables demo mode and fades out the music and
 * the screen. The fade callback then unloads the song, destroys the scene and starts another
 * random demo level.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;

public class LogicDemoEndLevel : LogicEndLevel
{
    private ActorDemoLevelLogic actorDemoLogic;

    public LogicDemoEndLevel(ActorDemoLevelLogic pActorNormalLevel) : base(pActorNormalLevel) {
        actorDemoLogic = pActorNormalLevel;
    }

	public override void onCompleteLastCheckpoint() {
		actorDemoLogic.logicDemoMode.enabled = false;
		isGameOver = true;
        JukeBox.fadeAllMusicToDestroy(120);
        EffectFlashColorFadeIn.create(0x0, 120, new Callback(restart));
    }

    /// <summary>
    /// Runs as the fade-in callback, so the scene is swapped only after the fade finishes.
    /// </summary>
    void restart() {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorDemoLogic.metaSong.modelSong);
        MainGame.instance.gameSceneManager.destroyScene();
        EffectFlashColor flash = EffectFlashColor.create(0x0, 60);
        flash.start();
        DemoLevelScene.startRandomDemoLevel();
    }

}
