/*
 * Wobbles one bird clip with an EffectRotateUI. The effect's distance and speed are random base
 * values multiplied by two tweened factors, each created at 0 with gotoValue 1. animHit and
 * animBump raise those factors above 1 for a stronger shake. setEffectRotateOnVisual moves the
 * wobble onto another clip and carries over its position and rotation.
 */
using UnityEngine;

public class LogicMapCavern_Elevator_Bird : ActorComponent
{
    EffectRotateUI effectRotate;
    MovieClip visual;

    float rotateX;
    float rotateY;
    float rotateXSpeed;
    float rotateYSpeed;
    public float rotateRotSpeed = 1;
    float rotateRot;

    TweenNumberComponent distRotatePrct;
    TweenNumberComponent speedRotatePrct;

    public LogicMapCavern_Elevator_Bird(MovieClip pVisual)
    {
        visual = pVisual;
        distRotatePrct = new TweenNumberComponent();
        distRotatePrct.gotoValue = 1;
        distRotatePrct.value = 0;
        distRotatePrct.ease = 0.1f;
        speedRotatePrct = new TweenNumberComponent();
        speedRotatePrct.gotoValue = 1;
        speedRotatePrct.value = 0;
        speedRotatePrct.ease = 0.05f;
        rotateRotSpeed = MathFlash.random() * 1 + 1;
        
    }

    public override void start()
    {
        base.start();
        createRandomOscillation();
        // The tween components run on the same actor as this component.
        actor.addComponent(distRotatePrct);
        actor.addComponent(speedRotatePrct);
    }

    private void createRandomOscillation()
    {
        rotateRot = MathFlash.random() * 360;
        // Base amplitudes are 10 to 15 horizontally and 20 to 40 vertically. Base speeds are 0.5
        // to 1 on each axis.
        rotateX = 10 + MathFlash.random() * 5;
        rotateY = 20 + MathFlash.random() * 20;
        rotateXSpeed = 0.5f + MathFlash.random() * 0.5f;
        rotateYSpeed = 0.5f + MathFlash.random() * 0.5f;
        effectRotate = EffectRotateUI.addToActorAdvanced(actor, visual, rotateX, rotateY, rotateXSpeed, rotateYSpeed);
    }

    public void setEffectRotateOnVisual(MovieClip mc)
    {
        // Copying position and rotation before the swap keeps the new clip from jumping when the
        // effect takes it over.
        mc.x = effectRotate.visual.x;
        mc.y = effectRotate.visual.y;
        mc.rotation = effectRotate.visual.rotation;
        effectRotate.visual = mc;
    }

    public void setEffectRotateOnSelf()
    {
        setEffectRotateOnVisual(visual);
    }

    public override void update()
    {
        base.update();
        effectRotate.xDistance = rotateX * distRotatePrct.value;
        effectRotate.yDistance = rotateY * distRotatePrct.value;
        effectRotate.speedRotX = rotateXSpeed * speedRotatePrct.value;
        effectRotate.speedRotY = rotateYSpeed * speedRotatePrct.value;
        // The clip tilts by half of the horizontal velocity the effect applied.
        effectRotate.visual.rotation = effectRotate.vxApplied * 0.5f;
        rotateRot += rotateRotSpeed;
        
    }

    public void animHit()
    {
        // A new shake or blink is created only when the previous one is absent or destroyed, so
        // repeated hits don't stack effects.
        if (effectShakeRotate == null || effectShakeRotate.destroyed)
        {
            effectShakeRotate = EffectShakeRotateUI.addToActor(actor, visual, 1 * 60);
        }
        if (effectBlinking == null || effectBlinking.destroyed)
        {
            effectBlinking = EffectBlinking.addToActorWithSpecificMc(actor, visual, 30, 0xFF0000);
        }
        // A hit scales amplitude by 3 and speed by 10.
        distRotatePrct.value = 3;
        speedRotatePrct.value = 10;
    }

    EffectBlinking effectBlinking;
    EffectShakeRotateUI effectShakeRotate;

    public void animBump()
    {
        EffectShake.addToActor(actor, 10, 10);
        // A bump is milder than a hit: it shakes the actor and scales amplitude by 1.5 and speed
        // by 3.
        distRotatePrct.value = 1.5f;
        speedRotatePrct.value = 3;
    }

}
