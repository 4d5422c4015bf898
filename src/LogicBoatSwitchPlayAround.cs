/*
 * Plays the boat's three play animations in random order with an idle animation between them.
 * Start hooks onEndAnim, which shows idle and waits 60 to 300. setIdleToNextPlay then waits for
 * that idle run to end before setNextAnimRandom picks the next play animation and hooks onEndAnim
 * again.
 */
using UnityEngine;

public class LogicBoatSwitchPlayAround : ActorComponent
{


    #region VARIABLES
    /// <summary>
    /// arrayOfAnimToPlay is the remaining pool; it is copied from arrayOfAnim with slice so
    /// removals never touch the full set.
    /// </summary>
    public VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation> arrayOfAnimToPlay;
    public VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation> arrayOfAnim= new VectorFlash<Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation>(
        Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOAT_PLAY_CAR,
    Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOAT_PLAY_ROCKET,
    Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOAT_PLAY_BLOCK
);
    #endregion

    #region INIT 
    /// <summary>
    /// Starting with the car means the first random pick leaves the car out.
    /// </summary>
    Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation lastAnimPlayed = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOAT_PLAY_CAR;
    public LogicBoatSwitchPlayAround()
    {
        arrayOfAnimToPlay = arrayOfAnim.slice();
    }
    public override void start(){
        base.start();
        actor.renderComponent.animView.addEndCallback(new Callback(onEndAnim));
    }
    #endregion

    #region METHODS
    /// <summary>
    /// Refills the pool and starts a play animation at once instead of waiting for the idle cycle.
    /// </summary>
    public void StartRotation()
    {
        arrayOfAnimToPlay = arrayOfAnim.slice();
        setNextAnimRandom();
    }
    
    void onEndAnim()
    {
        actor.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOAT_IDLE_ANIM);
        // After the wait only an end callback is added, so the next play animation starts when the
        // current idle run finishes.
        CallbackWaitEffect.addWaitCallFctToActor(actor, new System.Action(setIdleToNextPlay), Utils.pickIntBetween(MathFlash.random(), 60, 300));
    }
    void setIdleToNextPlay()
    {
        actor.renderComponent.animView.addEndCallback(new Callback(setNextAnimRandom));
    }
    void setNextAnimRandom(){
        // Removing the last one blocks repeats. From [CAR, ROCKET, BLOCK] with last CAR the pool
        // becomes [ROCKET, BLOCK]; after BLOCK is played only [ROCKET] is left. When that is
        // picked the pool is refilled, and the next call removes ROCKET.
        arrayOfAnimToPlay.remove(lastAnimPlayed);
        // Flooring random times the length gives an index from 0 to Length minus 1.
        int i = (int)MathFlash.floor(MathFlash.random() * arrayOfAnimToPlay.Length);
        Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation anim = arrayOfAnimToPlay[i];
        actor.renderComponent.setAnim(anim);

        actor.renderComponent.animView.addEndCallback(new Callback(onEndAnim));
        if (arrayOfAnimToPlay.Length <= 1)
        {
            arrayOfAnimToPlay = arrayOfAnim.slice();

        }
        lastAnimPlayed = anim;
    }

    #endregion

    #region EVENT
    #endregion
}
