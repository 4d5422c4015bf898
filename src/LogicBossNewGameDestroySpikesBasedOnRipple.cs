/*
 * Removes spikes as a large ripple spreads. createRipple spawns the ripple at the pipe's
 * left-right target position and tints it white; after that, each update destroys every spike in
 * the list taken from the pipe's allSpikes whose position lies within the ripple's current radius.
 * Once the ripple effect reports destroyed, the reference is dropped and checks stop. destroy
 * clears all spikes still left.
 */
using UnityEngine;


public class LogicBossNewGameDestroySpikesBasedOnRipple : ActorComponent
{
    public VectorFlash<RoundSpikes> allRoundSpikes;
    LogicBossNewGamePipe logicNewGamePipe;

    GameEffect fxRipple;
    public LogicBossNewGameDestroySpikesBasedOnRipple(LogicBossNewGamePipe pLogic)
    {
        logicNewGamePipe = pLogic;
        // Spike list comes from the pipe when this component is constructed.
        allRoundSpikes = logicNewGamePipe.allSpikes;
    }
    public void createRipple()
    {
        fxRipple = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_FX_RIPPLE_HUGE_ANIM, logicNewGamePipe.logicMoveLeftRight.gotoPos.x, logicNewGamePipe.logicMoveLeftRight.gotoPos.y);

        Utils.setColorUnity(fxRipple.renderComponent.animView.anim, Utils.rgbToUint(255, 255, 255));
    }

    public override void destroy()
    {
        base.destroy();
        destroyAllRemainingSpikes();
    }
    public override void update()
    {
        base.update();
        checkToDestroySpikes();
    }

    void checkToDestroySpikes()
    {
        if (fxRipple == null)
        {
            return;
        }
        if (fxRipple.destroyed)
        {
            fxRipple = null;
            return;
        }

        for (int i = 0; i < allRoundSpikes.length; i++)
        {
            RoundSpikes spike = allRoundSpikes[i];
            if (!isInsideOfRipple(spike))
            {
                continue;
            }

            // Removing at i and stepping i back keeps the next spike, now shifted into slot i,
            // from being skipped; the spike leaves the list before it is destroyed.
            allRoundSpikes.splice(i, 1);
            i--;
            destroySingleSpike(spike);
        }
    }

    bool isInsideOfRipple(RoundSpikes r)
    {
        float radiusOfRipple = getRadiusOfRipple();
        // Squared distances avoid a square root: with radius 600 a spike is caught when
        // distSquared is at most 360000.
        float distSquared = MyMath.distSquared(r.px, r.py, fxRipple.px, fxRipple.py);
        return distSquared <= radiusOfRipple * radiusOfRipple;
    }

    float getRadiusOfRipple()
    {
        DisplayObject m = fxRipple.renderComponent.animView.anim.getChildByName("ripple1");
        if (m==null)
        {
            UnityEngine.Debug.Log("AWRNING ripple1 == null/" + fxRipple.renderComponent.animView.anim + "/" + fxRipple.renderComponent.animView.modelAnim.id);
            return 0;
        }
        // Radius is ripple1's horizontal scale times 1200, so scale 0.5 gives 600. If ripple1 is
        // missing it logs and returns 0, catching only a spike exactly at the center.
        return m.scaleX * 1200;
    }

    public void destroyAllRemainingSpikes()
    {
        while (allRoundSpikes.Length>0)
        {
            RoundSpikes spike = allRoundSpikes.pop();
            destroySingleSpike(spike);
        }

    }

    void destroySingleSpike(RoundSpikes spike)
    {
        // While a ripple exists the appear effect is pushed away from its center at 3% of the
        // offset: a spike 100 units right of center gets vx = (0 - 100) * -0.03 = 3.
        GameEffect extraFx = spike.createAppearFx();
        extraFx.physicComponent = PhysicComponent.addToActor(extraFx);
        if (fxRipple != null)
        {
            extraFx.physicComponent.vx = (fxRipple.px - extraFx.px) * -0.03f;
            extraFx.physicComponent.vy = (fxRipple.py - extraFx.py) * -0.03f;
        }
        // The spike is destroyed only if nothing destroyed it already.
        if (!spike.destroyed)
        {
            spike.destroy();
        }
    }
}
