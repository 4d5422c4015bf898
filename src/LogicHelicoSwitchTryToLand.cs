/*
 * Loops the helicopter between a sad idle animation and a second sad animation taken from a
 * one-item pool. onEndAnim shows the idle and waits 60 to 300. When that idle run ends,
 * setNextAnimRandom plays the pool animation and hands the idle to playIdle. playIdle plays one
 * more idle run before onEndAnim starts the wait again.
 */
using UnityEngine;

public class LogicHelicoSwitchTryToLand: ActorComponent
{


    #region VARIABLES
    public VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation> arrayOfAnimToPlay;
    public VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation> arrayOfAnim = new VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation>(
        Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_MAPCAVERN_HELICO_SAD_2_ANIM
);
    #endregion

    #region INIT 
    public LogicHelicoSwitchTryToLand()
    {
        arrayOfAnimToPlay = arrayOfAnim.slice();
    }
    public override void start()
    {
        base.start();
        actor.renderComponent.animView.addEndCallback(new Callback(onEndAnim));
    }
    #endregion

    #region METHODS

    void onEndAnim()
    {
        actor.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_MAPCAVERN_HELICO_SAD_1_ANIM);
        CallbackWaitEffect.addWaitCallFctToActor(actor, new System.Action(setIdleToNextPlay), Utils.pickIntBetween(MathFlash.random(), 60, 300));
    }
    void setIdleToNextPlay()
    {
        actor.renderComponent.animView.addEndCallback(new Callback(setNextAnimRandom));
    }
    void setNextAnimRandom()
    {
        // With one entry the index is always 0, and the pool is refilled on every call since its
        // length is at most 1.
        int i = (int)MathFlash.floor(MathFlash.random() * arrayOfAnimToPlay.Length);
        Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation anim = arrayOfAnimToPlay[i];
        Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation animIdle = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_MAPCAVERN_HELICO_SAD_1_ANIM;
        actor.renderComponent.setAnim(anim);

        // This callback form passes animIdle as playIdle's argument when the animation ends.
        actor.renderComponent.animView.addEndCallback(new Callback<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation>(playIdle, animIdle));
        if (arrayOfAnimToPlay.Length <= 1)
        {
            arrayOfAnimToPlay = arrayOfAnim.slice();

        }
    }
    void playIdle(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation animId)
    {
        actor.renderComponent.setAnim(animId);
        // Ending this idle run calls onEndAnim, which sets the idle again and starts a new random
        // wait.
        actor.renderComponent.animView.addEndCallback(new Callback(onEndAnim));
    }
    #endregion

    #region EVENT
    #endregion
}
