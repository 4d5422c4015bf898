/*
 * Raises the actor from 640 units below the camera's start height to that height over a
 * music-timed 9000, shaking it on the way, then fades warningMc in over a second 1000 timer and
 * stops. start builds a disabled shake and both timers and disables this component, so nothing
 * moves until riseUp. Only the rise timer is added as a component. The alpha timer is enabled and
 * reset once, the first time the rise timer completes. endRise runs when the alpha timer
 * completes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;


public class LogicBoss2Rise : ActorComponent
{

    public EffectShakeConstant logicShake;
    public TimerBasedOnMusic timerOnMusic;
    public TimerBasedOnMusic timerOnMusicAlpha;

    public LogicBoss2Rise()
    {
        
    }

    public override void start()
    {
        base.start();
        logicShake = EffectShakeConstant.addToActorConstant(actor, 5, 0);
        logicShake.enabled = false;
        timerOnMusic = new TimerBasedOnMusic(9000, actor);
        timerOnMusic.destroyItselfWhenFinished = false;
        timerOnMusicAlpha = new TimerBasedOnMusic(1000, actor);
        timerOnMusicAlpha.destroyItselfWhenFinished = false;
        actor.addComponent(timerOnMusic);
        enabled = false;
    }

    public void riseUp()
    {
        logicShake.enabled = true;        
        enabled = true;
        timerOnMusic.reset();
        timerOnMusicAlpha.enabled = false;
        // The actor starts 640 below its final height with the warning hidden. refresh applies
        // that position at once.
        actor.py = CameraFlash.mainCamera.startingPos.y + 640;        
        setAlpha(0);
        actor.refresh();
    }

    private void endRise()
    {
        enabled = false;
        actor.py = CameraFlash.mainCamera.startingPos.y;
    }

    public override void update()
    {
        base.update();
        // The actor closes 90% of the gap to the eased target each update, so it follows the timer
        // closely without jumping.
        actor.py += (getY()-actor.py) * 0.9f;        
        if (timerOnMusic.isComplete())
        {
            // The enabled flag makes the alpha timer reset only on the first update after the rise
            // completes.
            if (!timerOnMusicAlpha.enabled)
            {
                timerOnMusicAlpha.enabled = true;
                timerOnMusicAlpha.reset();
            }
            setAlpha(timerOnMusicAlpha.getPrctDone());
            logicShake.enabled = false;
            if (isEndRise())
            {
                endRise();
            }
        }
    }

    private void setAlpha(float alpha)
    {
        // Alpha is skipped when the actor is gone, the animation is missing or it has no warningMc
        // child.
        if (actor.destroyed) { return; }
        if (!actor.renderComponent.animView.hasAnim()) { return; }
        if (warningMc == null) { return; }
        warningMc.alpha = alpha;        
    }

    private bool isEndRise()
    {
        if (timerOnMusicAlpha.isComplete())
        {
            return true;
        }
        return false;
    }

    private float getY()
    {
        // At 0% done the target is 640 below the start, at 50% it is 320 below, and at 100% it is
        // on the start height.
        float prct = 1- timerOnMusic.getPrctDone();
        float dist = 640;
        return CameraFlash.mainCamera.startingPos.y + (prct * dist);        
    }

    public MovieClip warningMc
    {
        get
        {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("warningMc");
        }
    }
}
