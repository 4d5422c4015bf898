/*
 * Slows the current music. On apply, a LogicTweenMusic synced to game speed eases from 1 toward
 * 0.03. After a 2000 wait, backToNormal eases it back to 1, and the spawn is destroyed once 1 is
 * reached.
 */
using Assets.src.com.galdetra.effect;

/*
A cheat to handle music Effects
*/
public class SlowDownEffect : Spawn
{
    LogicTweenMusic tweenMusic;
    public SlowDownEffect()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }
    public override void setRandomPos()
    {
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);

        // Init LogicTween
        tweenMusic = new LogicTweenMusic(JukeBox.currentMusicComponent);
        addComponent(tweenMusic);
        tweenMusic.autoSyncGameSpeed = true;
        tweenMusic.tween.value = 1;
        tweenMusic.tween.gotoValue = 0.03f;
        tweenMusic.tween.ease = 0.03f;
        CallbackTimerEffect callback = CallbackTimerEffect.addWaitCallFctToActor(this, backToNormal, 2000, true);
        // With relativeToGameSpeed off, the 2000 wait is not scaled by game speed.
        callback.relativeToGameSpeed = false;

    }

    private void backToNormal()
    {
        tweenMusic.tween.gotoValue = 1;
        // The return eases at 0.02, slower than the 0.03 used when slowing down.
        tweenMusic.tween.ease = 0.02f;
        tweenMusic.tween.callbackOnReach = new Callback(onEnd);
    }

    private void onEnd()
    {
        tweenMusic.update();
        destroy();
    }

    public static SlowDownEffect create()
    {
        return new SlowDownEffect();
    }
}
