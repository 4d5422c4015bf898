/*
 * Shakes and wobbles the actor while it plays TRANSFORM2, scaling strength by progress from frame
 * 30 to 225. It removes itself once the animation changes or reaches frame 225, and squashes only
 * in the second case. destroy zeroes and removes the shake, then resets the rotation.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossNewGameTransform2Shake : ActorComponent
{
    public EffectShakeConstant logicShake;
    public float myRot;

    public override void start()
    {
        base.start();
        logicShake = new EffectShakeConstant();
        actor.addComponent(logicShake);
    }

    public override void destroy()
    {
        base.destroy();
        // Guards against releasing the shake twice.
        if (logicShake == null)
            return;
        logicShake.shakeForceX = 0;
        logicShake.shakeForceY = 0;
        logicShake.destroyAndRemoveFromActor();
        logicShake = null;
        actor.renderComponent.animView.rotation = 0;
    }

    public override void update()
    {
        base.update();
        checkToShake();
        checkToRotate();
        checkToDestroy();
    }

    private void squash()
    {
        EffectSquash mEffectSquash = EffectSquash.addToActor(actor);
        mEffectSquash.xScaleMax = 0.1f;
        mEffectSquash.yScaleMax = -0.1f;
        mEffectSquash.speedRot = 60;
        mEffectSquash.numRevolution = 2;
        
    }

    private void checkToRotate()
    {
        // The wobble decays 10% per update. A new target is picked with chance prctGrown, within
        // plus or minus 10 × prctGrown degrees.
        myRot *= 0.9f;
        if (MathFlash.random() < prctGrown())
            assignNewRot();
        actor.renderComponent.animView.rotation = myRot;
    }


    private void assignNewRot()
    {
        float range = prctGrown()*20;
        float newRot = MathFlash.random() * range - range * 0.5f;
        myRot = newRot;
    }

    public void checkToShake()
    {
        logicShake.shakeForceX = prctGrown()*15;
        logicShake.shakeForceY = prctGrown() * 15;  
    }

    public void checkToDestroy()
    {
        if (!isShouldDestroyMe())
            return;
        if (hasFinishedGrowing())
            squash();
        destroyAndRemoveFromActor();
    }

    private bool isShouldDestroyMe()
    {
        if (!isCorrectAnim())
            return true;
        if (hasFinishedGrowing())
            return true;
        return false;
    }

    private bool hasFinishedGrowing()
    {
        if (actor.renderComponent.animView.getCurrentFrame() <225)
            return false;
        return true;
    }

    private float prctGrown()
    {
        int val = actor.renderComponent.animView.getCurrentFrame()-30;
        if (val < 0)
            return 0;
        // Frame 30 gives 0, frame 127 about 0.5, and frame 225 gives 1.
        return val / 195.0f;
    }

    private bool isCorrectAnim()
    {

        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM2_ANIM))
            return true;
        return false;
    }
}
