/*
 * On apply, starts a LogicGlitchMusic on the current music with the SPEED parameter as its start
 * speed. When that logic's end callback fires, it runs one more update of the logic and destroys
 * this spawn.
 */
using UnityEngine;

/*
A cheat to handle music Effects
*/
public class GlitchMusicEffect : Spawn
{
    LogicGlitchMusic tweenMusic;

    public GlitchMusicEffect()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }
    public override void setRandomPos()
    {
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        float strenghtWhenOn = metaParams.getNumber(ModelParamEnum.SPEED);
        tweenMusic = new LogicGlitchMusic(JukeBox.currentMusicComponent);
        tweenMusic.speedStart = strenghtWhenOn;
		tweenMusic.callbackOnEnd = new Callback(onEnd);
        addComponent(tweenMusic);
    }

    private void onEnd()
    {
        tweenMusic.update();
        destroy();
    }

    public static GlitchMusicEffect create()
    {
        return new GlitchMusicEffect();
    }
}
