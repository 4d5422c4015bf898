/*
 * Sets up a drifting ember entirely in its constructor. It starts invisible at a random x near the
 * bottom of the camera view, fades in through LogicAlphaOnOff, drifts under a small random
 * gravity, shrinks toward a quarter of its size and rotates. After a wait of 600 it switches to
 * fade-and-destroy.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

internal class VolcanoFlameche : GameEffect
{
    LogicAlphaOnOff logicAlpha;
    private float angle = 90;
    private float scale = MathFlash.random() * 0.2f + 0.2f;
    private float speed = 1;

    public VolcanoFlameche()
    {
        renderComponent = RenderComponent.addToActor(this,
            CameraFlashContainers.instance.mapBackVisual, 
            ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        LogicDestroyOutsideOfCamBounds.addToActor(this);
        // Replaces the field's starting scale with 0.1 to 0.4.
        scale = MathFlash.random() * 0.3f + 0.1f;
        speed = 1 - scale * 0.25f;
        physicComponent.gravX = MathFlash.random() * 0.1f - 0.05f;
        // gravY comes out between -0.15 and -0.05 and is halved to -0.075 to -0.025; gravX of
        // ±0.05 is halved to ±0.025.
        physicComponent.gravY = - 0.1f - ((MathFlash.random() * 1 - 0.5f) * -0.1f);
        physicComponent.gravX *= 0.5f;
        physicComponent.gravY *= 0.5f;
        px = CameraFlash.mainCamera.getRandomXInBounds( MathFlash.random() );
        // Starts between 100 above the view's bottom edge and the edge itself.
        py = CameraFlash.mainCamera.boundsFOV.bottom - 100 + MathFlash.random() * 100 ;
        // Starts transparent; LogicAlphaOnOff, set on with ease 0.01, brings it up.
        renderComponent.animView.anim.alpha = 0;
        renderComponent.animView.setScale(scale);
        logicAlpha = new LogicAlphaOnOff( renderComponent.animView.anim );
        logicAlpha.isOn = true;
        logicAlpha.easeSpeed = 0.01f;
        addComponent( logicAlpha );

        EffectScaleBackTo1 scaleEffect = EffectScaleBackTo1.addToActor( this, scale, scale );
        // The scale target is a quarter of the start, for example 0.4 shrinking toward 0.1 with
        // ease 0.005.
        scaleEffect.scaleGotoX = scale * 0.25f ;
        scaleEffect.scaleGotoY = scale * 0.25f;
        scaleEffect.ease = 0.005f;

        CallbackWaitEffect.addWaitCallFctToActor(this, fadeToDestroy, 600);
        EffectRotate.addToActorAdvanced(this, MathFlash.random() * 100f, MathFlash.random() * 200f, MathFlash.random() * 3f,MathFlash.random() * 3f );

        if (scale >= 0.2f)
        {
        }
        
    }
    private void setOnTop()
    {
        renderComponent.animView.addChildOnNewParent( CameraFlashContainers.instance.backgroundVisual);
    }
    /// <summary>
    /// The alpha logic is turned off before LogicFadeInAlphaToDestroy is added, so it no longer
    /// drives the alpha during the fade.
    /// </summary>
    private void fadeToDestroy()
    {
        logicAlpha.enabled = false;
        LogicFadeInAlphaToDestroy.addToActor(this);
    }
}
